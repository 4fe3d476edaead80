/*
 * A serializable holder for one functoid parameter: a name, a string value and a
 * UseCorrelationInputValue flag, each kept in a plain field with no checks.
 */
namespace LANSANIA.Server.Extension.Correlation
{
	using System;

	[Serializable]
	public class FunctoidExecutionParameterInfo
	{
		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				name = value;
			}
		}


		public string Value
		{
			get
			{
				return _value;
			}

			set
			{
				_value = value;
			}
		}


		public bool UseCorrelationInputValue
		{
			get
			{
				return useCorrelationInputValue;
			}

			set
			{
				useCorrelationInputValue = value;
			}
		}


		private string		name;
		private string		_value;
		private bool		useCorrelationInputValue;
	}
}
