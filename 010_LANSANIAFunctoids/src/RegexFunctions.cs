/*
 * Applies regular expressions to AisString values and returns either the first match or the text
 * with every match replaced. A null input comes back as AisString.Null.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using System;
using System.Text.RegularExpressions;

namespace LANSANIA.Functoids
{
	[Component("RegexFunctions")]
	public class RegexFunctions : FunctoidBase
	{
		public RegexFunctions(CollaborationBase collaborationBase) : base(collaborationBase)
		{
		}

		[IntegrationMethod]
		public AisString Match(AisString str, string pattern)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			Regex regex = new Regex(pattern);
			string tempString = (string)str;
			Match matchResult = regex.Match(tempString);

			// Only the first match is used, and no match also gives Null.
			if (matchResult.Success)
			{
				return new AisString(matchResult.Value);
			}
			else
			{
				return AisString.Null;
			}
		}

		[IntegrationMethod]
		public AisString Replace(AisString str, string replacement, string pattern)
		{
			if (str.IsNull)
			{
				return AisString.Null;
			}

			// The replacement comes before the pattern in the argument list, and it may use group
			// references such as $1; an invalid pattern makes the Regex constructor throw.
			Regex regex = new Regex(pattern);
			string tempString = (string)str;

			return new AisString(regex.Replace(tempString, replacement));
		}

		public override void Dispose()
		{
		}
	}
}
