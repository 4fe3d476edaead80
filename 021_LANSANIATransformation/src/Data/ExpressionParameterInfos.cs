/*
 * Typed collection of ExpressionParameterInfo entries, reachable by position or by name, with a
 * clone that copies every entry.
 */
using System;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Transformation.Data
{
	[Serializable]
	public class ExpressionParameterInfos : DocumentCollectionBase
	{		
		public void Add (ExpressionParameterInfo expressionParameterInfo)
		{			
			base.Add (expressionParameterInfo);
		}
 
		public ExpressionParameterInfo this[int index]
		{			
			get
			{
				return (ExpressionParameterInfo) base[index];
			}
		}

		public ExpressionParameterInfo this[string name]
		{			
			get
			{
				return (ExpressionParameterInfo) base.FindDocumentWithName (name);
			}
		}

		/// <summary>
		/// The base clone gives an object of this type. It is then cleared and refilled with a
		/// clone of each entry, so the copy shares no entries with this one.
		/// </summary>
		public ExpressionParameterInfos Clone () 
		{
			ExpressionParameterInfos newCollection = (ExpressionParameterInfos) base.Clone ();	
			newCollection.Clear ();
			
			foreach (ExpressionParameterInfo expInfo in this)
				newCollection.Add (expInfo.Clone ());

			return newCollection;
		}
	}
}
