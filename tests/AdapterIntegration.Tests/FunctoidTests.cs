/*
 * Runs the string, math, date, regex and misc functoids through FunctoidBase.Execute, the path the
 * server uses, and checks their results and their handling of null. Functoid<T> builds each one
 * with a context listing only the given method names, so a test must list every method it calls.
 */
using System;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Functoids;
using Xunit;

namespace AdapterIntegration.Tests
{
	public class FunctoidTests
	{
		static T Functoid<T>(params string[] methods) where T : FunctoidBase
		{
			// The single null element is the one constructor argument; the object array is needed
			// so Activator picks that constructor.
			T functoid = (T)Activator.CreateInstance(typeof(T), new object[] { null });
			return Stub.Set(functoid, Stub.Of<IFunctoidContext>("get_Name", typeof(T).Name, "get_IntegrationMethodContexts", Stub.Methods(methods)));
		}

		[Fact]
		public void FunctoidsComputeThroughExecute()
		{
			FunctoidBase s = Functoid<StringFunctions>("Concat", "MidString", "Length");
			Assert.Equal("abcd", (string)(AisString)s.Execute("Concat", new AisString("ab"), new AisString("cd")));
			// On "abcd", MidString with 1 and 2 gives "bc": the start is zero-based and the second
			// number is a length.
			Assert.Equal("bc", (string)(AisString)s.Execute("MidString", new AisString("abcd"), 1, 2));
			Assert.Equal(4, s.Execute("Length", new AisString("abcd")));

			FunctoidBase m = Functoid<MathFunctions>("MaxInt", "Round");
			Assert.Equal(7, (int)(AisInt)m.Execute("MaxInt", new AisInt(3), new AisInt(7)));
			Assert.Equal(3m, (decimal)(AisDecimal)m.Execute("Round", new AisDecimal(2.6m)));

			FunctoidBase d = Functoid<DateFunctions>("DaysInMonth", "DateToString");
			// 2024 is a leap year, so February has 29 days.
			Assert.Equal(29, d.Execute("DaysInMonth", 2024, 2));
			Assert.Equal("2024-02-29", (string)(AisString)d.Execute("DateToString", new AisDateTime(new DateTime(2024, 2, 29)), "yyyy-MM-dd"));

			FunctoidBase r = Functoid<RegexFunctions>("Match", "Replace");
			Assert.Equal("42", (string)(AisString)r.Execute("Match", new AisString("order 42"), @"\d+"));
			// The arguments go input, replacement, then pattern: "#" replaces the digits matched
			// by \d+.
			Assert.Equal("order #", (string)(AisString)r.Execute("Replace", new AisString("order 42"), "#", @"\d+"));

			FunctoidBase x = Functoid<MiscFunctions>("IIf", "Choose");
			Assert.Equal("yes", x.Execute("IIf", true, "yes", "no"));
			// Choose indexes from zero, so 1 selects "b".
			Assert.Equal("b", x.Execute("Choose", 1, new object[] { "a", "b" }));
		}

		[Fact]
		public void NullValuesStayNull()
		{
			FunctoidBase r = Functoid<RegexFunctions>("Match");
			// A failed match gives a null string rather than an empty one, and so do a null input
			// and a null operand to Concat.
			Assert.True(((AisString)r.Execute("Match", new AisString("no digits"), @"\d+")).IsNull);
			Assert.True(((AisString)r.Execute("Match", AisString.Null, @"\d+")).IsNull);
			Assert.True(((AisString)Functoid<StringFunctions>("Concat").Execute("Concat", new AisString("a"), AisString.Null)).IsNull);
		}
	}
}
