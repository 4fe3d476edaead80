/*
 * Serializable element describing how one component argument is supplied: a custom position, a
 * constant value, a base parameter name and an integer invocation type code, which start as -1,
 * empty, empty and 0.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	[Serializable]	
	public class AssemblyComponentInvocationInfo : ElementBase
	{
		public AssemblyComponentInvocationInfo() : base()
		{
			customPosition = -1;
            constValue = String.Empty;
            baseParameterName = String.Empty;
			invocationTypeValue = 0;
		}

        #region Fields

        /// <summary>
        /// These fields are public as well as wrapped by properties, so direct writes skip the
        /// Intern call that the ConstValue setter applies.
        /// </summary>
        public int customPosition;
        public string constValue;
        public string baseParameterName;
        public int invocationTypeValue;
        #endregion

        #region Properties
        public int CustomPosition
		{
			get
			{
				return customPosition;
			}
			set
			{
				customPosition = value;
			}
		}

		public string ConstValue
		{
			get
			{
				return constValue;
			}
			set
			{
				constValue = Intern(value);
			}
		}

        public string BaseParameterName
		{
			get
			{
				return baseParameterName;
			}
			set
			{
				// Unlike ConstValue, this setter stores the value without Intern.
				baseParameterName = value;
			}
		}

		public int InvocationTypeValue
		{
			get
			{
				return invocationTypeValue;
			}
			set
			{
				invocationTypeValue = value;
			}
		}
	
		#endregion

		new public AssemblyComponentInvocationInfo Clone()
		{
			return (AssemblyComponentInvocationInfo)base.Clone();
		}
	}

}
