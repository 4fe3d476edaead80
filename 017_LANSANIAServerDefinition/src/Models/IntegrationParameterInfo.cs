/*
 * Configuration model for one integration parameter. It holds the type's assembly-qualified name,
 * the in, out and return-value flags, and the position.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
    public class IntegrationParameterInfo : DocumentBase
	{
		string typeAssemblyQualifiedName;
		bool isIn;
		bool isOut;
		bool isRetval;
		int position;

		public IntegrationParameterInfo()
		{
			typeAssemblyQualifiedName = string.Empty;
			isIn = false;
			isOut = false;
			isRetval = false;
			// Position -1 means no position has been assigned yet. The type name starts empty
			// rather than null, and all three direction flags start false.
			position = -1;
		}
		public string TypeAssemblyQualifiedName
		{
			get
			{
				return typeAssemblyQualifiedName;
			}
			set
			{
				typeAssemblyQualifiedName = Intern(value);
			}
		}
		public bool IsIn
		{
			get
			{
				return isIn;
			}
			set
			{
				isIn = value;
			}

		}
		public bool IsOut
		{
			get
			{
				return isOut;
			}
			set
			{
				isOut = value;
			}
		}
		public bool IsRetval
		{
			get
			{
				return isRetval;
			}
			set
			{
				isRetval = value;
			}

		}
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
		/// <summary>
		/// Casts the base Clone result to this type.
		/// </summary>
		public IntegrationParameterInfo Clone()
		{
			return (IntegrationParameterInfo)base.Clone();
		}
	}
}
