/*
 * Orders ExpressionFunctiodInfo objects by Name, ignoring case, for IComparer-based sorting; both
 * arguments are read through as-casts.
 */
using System;
using System.Collections;

using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
	/// <summary>
	/// Summary description for FunctiodCompare.
	/// </summary>
	public class FunctiodCompare : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{			
			ExpressionFunctiodInfo info1 = x as ExpressionFunctiodInfo;
			ExpressionFunctiodInfo info2 = y as ExpressionFunctiodInfo;
			
			CaseInsensitiveComparer caseI = new CaseInsensitiveComparer();

			return caseI.Compare(info1.Name, info2.Name);
		}

	}
}
