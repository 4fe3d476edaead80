/*
 * Holds a serializable description of a functoid call: the functoid and method names, a
 * whitespace-trim flag and the parameter list. ParameterInfos is never null, because it starts
 * empty and a null assignment is replaced by an empty array, so callers can iterate it without
 * checking.
 */
namespace LANSANIA.Server.Extension.Correlation
{
	using System;

	[Serializable]
	public class FunctoidExecutionInfo
	{
		public FunctoidExecutionInfo()
		{
			parameterInfos	= new FunctoidExecutionParameterInfo[0];
			trimWhitespace	= false;
		}


		public string Functoid
		{
			get
			{
				return functoid;
			}

			set
			{
				functoid = value;
			}
		}

		public string Method
		{
			get
			{
				return method;
			}

			set
			{
				method = value;
			}
		}

		public bool TrimWhitespace
		{
			get
			{
				return trimWhitespace;
			}
			set
			{
				trimWhitespace = value;
			}

		}

		public FunctoidExecutionParameterInfo[] ParameterInfos
		{
			get
			{
				return parameterInfos;
			}
			set
			{
				if (value != null)
				{
					parameterInfos = value;
				}
				else
				{
					parameterInfos = new FunctoidExecutionParameterInfo[0];
				}
			}
		}


		private string	method;
		private string	functoid;
		private bool	trimWhitespace;
		FunctoidExecutionParameterInfo[]	parameterInfos;
	}
}
