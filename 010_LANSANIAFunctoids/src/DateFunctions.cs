/*
 * Exposes date and time helpers that convert between AisDateTime and System.DateTime. The
 * arithmetic and formatting methods return the Ais Null value when a needed input is null, while
 * the comparison and calendar methods pass values straight to the framework.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using System;

namespace LANSANIA.Functoids
{
	[Component("AISDateFunctions")]
	public class DateFunctions : FunctoidBase
	{
		public DateFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}
		[IntegrationMethod]
		public AisBoolean CompareDateTime(AisDateTime date1, AisDateTime date2)
		{
			return (LANSANIA.Adapter.Data.Types.AisBoolean)(date1.CompareTo(date2) == 0);
		}

		[IntegrationMethod]
		public AisDateTime Now()
		{
			return (LANSANIA.Adapter.Data.Types.AisDateTime)DateTime.Now;
		}

		[IntegrationMethod]
		public AisDateTime Today()
		{
			return (LANSANIA.Adapter.Data.Types.AisDateTime)DateTime.Today;
		}

		[IntegrationMethod]
		public int DaysInMonth(int year, int month)
		{
			return DateTime.DaysInMonth(year, month);
		}

		[IntegrationMethod]
		public int DayOfWeek(AisDateTime date)
		{
			// Casts the DayOfWeek enum, so Sunday gives 0 and Saturday gives 6.
			return (int)((DateTime)date).DayOfWeek;
		}

		[IntegrationMethod]
		public AisDateTime DateAdd(AisDateTime date1, AisDateTime date2)
		{
			if (date1.IsNull || date2.IsNull)
			{
				return AisDateTime.Null;
			}

			DateTime res = (DateTime)date1;

			// Adds only date2's time of day and ignores its date: date1 at 10:00 plus a date2 at
			// 02:30 gives 12:30, rolling to the next day past midnight; DateSub mirrors this with
			// subtraction.
			return (LANSANIA.Adapter.Data.Types.AisDateTime)res.Add(((DateTime)date2).TimeOfDay);
		}

		[IntegrationMethod]
		public AisDateTime DateSub(AisDateTime date1, AisDateTime date2)
		{
			if (date1.IsNull || date2.IsNull)
			{
				return AisDateTime.Null;
			}

			DateTime res = (DateTime)date1;

			return (LANSANIA.Adapter.Data.Types.AisDateTime)res.Subtract(((DateTime)date2).TimeOfDay);
		}

		[IntegrationMethod]
		public AisString DateToString(AisDateTime date, string format)
		{
			if (date.IsNull)
			{
				return AisString.Null;
			}

			if (format != String.Empty)
			{
				DateTime res = (DateTime)date;

				return (LANSANIA.Adapter.Data.Types.AisString)res.ToString(format);
			}

			// An empty format falls back to DateTime's default text, which depends on the current
			// culture.
			return (LANSANIA.Adapter.Data.Types.AisString)((DateTime)date).ToString();
		}

		public override void Dispose()
		{
		}
	}
}
