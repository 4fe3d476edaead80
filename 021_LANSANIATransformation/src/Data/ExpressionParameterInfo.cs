using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Transformation.Data
{
	/// <summary>
	/// Holds a single parameter entry in an expression.
	/// </summary>
	[Serializable()]
	public class ExpressionParameterInfo : ExpressionInfoBase
	{
		/// <summary>
		/// A parameter can either contain a value from the source document,
		/// a constant value or another functoid.
		/// </summary>
		private ExpressionFunctiodInfo expressionFunctiodInfo;
		/// <summary>
		/// Only one of the functoid, the source property and the constant is meant to be set at a
		/// time; each setter clears the other two.
		/// </summary>
		private TransformationProperty transformationProperty;
		private string transformationPropertyMember;
		private object constantValue;
		private bool fromSourceDocument;

		#region Constructors

		/// <summary>
		/// Creates a new empty parameter entry.
		/// </summary>
		public ExpressionParameterInfo()
		{
			transformationProperty = null;
			fromSourceDocument = true;
			expressionFunctiodInfo = null;
			constantValue = null;
			transformationPropertyMember = string.Empty;
		}

		/// <summary>
		/// Creates a new entry for a property of a well-known AisDocument.
		/// </summary>
		/// <param name="type">The type from the parent AisDocument.</param>
		/// <param name="name">The data or method in the parent AisDocument that serves as input for the expression.</param>
		public ExpressionParameterInfo(AisType type, string name)
		{
			SetType(type);
			SetExpressionParameterInfo(name, name, name);
		}

		/// <summary>
		/// Creates a new entry for a property of a well-known AisDocument.
		/// </summary>
		/// <param name="type">The type from the parent AisDocument.</param>
		/// <param name="name">The data or method in the parent AisDocument that serves as input for the expression.</param>
		public ExpressionParameterInfo(Type type, string name)
		{
			SetType(type);
			SetExpressionParameterInfo(name, name, name);
		}

		/// <summary>
		/// Creates a new entry for a property of a well-known AisDocument.
		/// </summary>
		/// <param name="type">The type from the parent AisDocument.</param>
		/// <param name="name">The data or method in the parent AisDocument that serves as input for the expression.</param>
		/// <param name="displayName">
		/// A friendly caption to display in editors and viewers.
		/// </param>
		/// <param name="description">
		/// A user friendly description of the parameter.
		/// </param>
		public ExpressionParameterInfo(Type type, string name, string displayName, string description)
		{
			SetType(type);
			SetExpressionParameterInfo(name, displayName, description);
		}

		/// <summary>
		/// Handles the common initialisation within the constructors.
		/// </summary>
		/// <param name="name">The data or method in the parent AisDocument that serves as input for the expression.</param>
		/// <param name="displayName">
		/// A friendly caption to display in editors and viewers.
		/// </param>
		/// <param name="description">
		/// A user friendly description of the parameter.
		/// </param>
		private void SetExpressionParameterInfo(string name, string displayName, string description)
		{
			transformationProperty = null;
			fromSourceDocument = true;
			expressionFunctiodInfo = null;
			constantValue = null;
			transformationPropertyMember = string.Empty;

			Name = name;
			DisplayName = displayName;
			Description = description;
		}

		#endregion	// Constructors

		#region Properties

		/// <summary>
		/// This properties sets a source document property that serves as value in the expression.
		/// This value makes it a parameter.
		/// </summary>
		[ConfigExclude()]
		public TransformationProperty TransformationProperty
		{
			get { return (transformationProperty); }
			set
			{
				// A null assignment is ignored rather than clearing the value; use Empty() to
				// remove the value.
				if (value != null)
				{
					transformationProperty = value;
					fromSourceDocument = true;
					expressionFunctiodInfo = null;
					transformationPropertyMember = string.Empty;
					constantValue = null;
				}
			}
		}

		/// <summary>
		/// Sets the member of the input parameter that is used as input for the expression.
		/// </summary>
		public string TransformationPropertyMember
		{
			get { return (transformationPropertyMember); }
			set
			{
				// Null is ignored, so the member is never null once constructed.
				if (value != null)
				{
					transformationPropertyMember = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the input value is from a source document (true)
		/// or from an outputted document (false).
		/// </summary>
		public bool FromSourceDocument
		{
			get { return (fromSourceDocument); }
			set { fromSourceDocument = value; }
		}

		/// <summary>
		/// A functoid itself can be used as a parameter to an expression.
		/// </summary>
		public ExpressionFunctiodInfo ExpressionFunctiodInfo
		{
			get { return (expressionFunctiodInfo); }
			set
			{
				if (value != null)
				{
					transformationProperty = null;
					expressionFunctiodInfo = value;
					fromSourceDocument = true;
					transformationPropertyMember = string.Empty;
					// A functoid with no return type inherits this parameter's type, so the type
					// checks in CanAdd have something to compare against.
					if (expressionFunctiodInfo.TypeFullName == string.Empty)
					{
						expressionFunctiodInfo.SetType(Type.GetType(TypeAssemblyQualifiedName));
					}
					constantValue = null;
				}
			}
		}

		/// <summary>
		/// This constant value serves as input for the expression.
		/// </summary>
		[ConfigExclude()]
		public object ConstantValue
		{
			get { return (constantValue); }
			set
			{
				if (value != null)
				{
					transformationProperty = null;
					fromSourceDocument = true;
					transformationPropertyMember = string.Empty;
					expressionFunctiodInfo = null;
					constantValue = value;
				}
			}
		}

		/// <summary>
		/// Indicates the number of items that form this parameter.
		/// Only a source document property (1) and a constant value serve as parameters.
		/// A functoid (a sub expression) can hold zero or more parameters.
		/// </summary>
		[ConfigExclude()]
		public int ChildCount
		{
			get
			{
				// A constant or source property has no children here; only a nested functoid
				// contributes its direct parameter count.
				if (expressionFunctiodInfo == null)
				{
					return(0);
				}

				if (expressionFunctiodInfo.ExpressionParameterInfos == null)
				{
					return(0);
				}

				return(expressionFunctiodInfo.ExpressionParameterInfos.Count);
			}
		}

		/// <summary>
		/// Indicates the number of rows that are occupied by this subexpression.
		/// A subexpression that has no parameters uses 1 row.
		/// A subexpression with multiple parameters can use multiple rows.
		/// </summary>
		[ConfigExclude()]
		public int Height
		{
			get
			{
				// Leaves occupy one row; a functoid stacks its parameters, so its height is the
				// sum of their heights, for example two leaves and a functoid holding three leaves
				// give 2 + 3 = 5.
				if (constantValue != null)
				{
					return(1);
				}

				if (expressionFunctiodInfo != null)
				{
					int						Height = 0;

					foreach (ExpressionParameterInfo ParamInfo in expressionFunctiodInfo.ExpressionParameterInfos)
					{
						Height += ParamInfo.Height;
					}

					// A functoid without parameters still needs a row of its own.
					if (Height == 0)
					{
						return(1);
					}
					else
					{
						return (Height);
					}
				}

				if (transformationProperty != null)
				{
					return(1);
				}

				return (1);
			}
		}

		/// <summary>
		/// Indicates the number of columns this expression parameter uses.
		/// </summary>
		[ConfigExclude()]
		public int Width
		{
			get
			{
				if (constantValue != null)
				{
					return(1);
				}
				if (expressionFunctiodInfo != null)
				{
					// One column for this functoid plus the widest parameter, for example
					// parameters of width 1 and 2 give 3.
					int			Width = 1;
					
					foreach (ExpressionParameterInfo ParamInfo in expressionFunctiodInfo.ExpressionParameterInfos)
					{
						if (Width < (ParamInfo.Width + 1))
						{
							Width = ParamInfo.Width + 1;
						}
					}
					
					return(Width);
				}
				if (transformationProperty != null)
				{
					return(1);
				}

				return (1);
			}
		}


		/// <summary>
		/// A friendly description of the parameter.
		/// </summary>
		[ConfigExclude()]
		public string Caption
		{
			get {
					string	TypeFullName = this.TypeFullName;
					// Strips the namespace prefix so captions show short type names, for example
					// "System.Int32" becomes "Int32".
					if (TypeFullName.StartsWith("System."))
					{
						TypeFullName = TypeFullName.Substring(7);
					}

					if (TypeFullName.StartsWith("LANSANIA.Adapter.Data.Types."))
					{
						TypeFullName = TypeFullName.Substring(28);
					}

					// Checks are ordered by which value is set; with no type name the caption is
					// empty.
					if (constantValue != null && TypeFullName != string.Empty)
					{
						return(constantValue.ToString() + " (" + TypeFullName + ")");
					}
					if (expressionFunctiodInfo != null && TypeFullName != string.Empty)
					{
						return(expressionFunctiodInfo.DisplayName + " (" + TypeFullName + ")");
					}
					if (transformationProperty != null && this.TransformationPropertyMember != string.Empty && TypeFullName != string.Empty)
					{
						return(transformationProperty.Name + "." + this.TransformationPropertyMember + " (" + TypeFullName + ")");
					}
					if (transformationProperty != null && TypeFullName != string.Empty)
					{
						return(transformationProperty.Caption + " (" + TypeFullName + ")");
					}
					if (TypeFullName != string.Empty)
					{
						return(this.DisplayName + " (" + TypeFullName + ")");
					}

					return ("");
				}
		}

		/// <summary>
		/// Retrieves the total number of subexpressions in this expression,
		/// excluding the top level one.
		/// </summary>
		public int GetCountOfSubnodes()
		{
			// Counts every node below this one: the direct parameters plus their own subnodes, so
			// a functoid with two leaves and one functoid holding three leaves gives 3 + 3 = 6.
			int			Count = 0;
			
			if (this.transformationProperty != null)
			{
				return(Count);
			}

			if (this.ConstantValue != null)
			{
				return(Count);
			}

			if (expressionFunctiodInfo != null)
			{
				// Add the direct parameters
				Count = Count + expressionFunctiodInfo.ExpressionParameterInfos.Count;

				// Add subnodes
				foreach (ExpressionParameterInfo ParamInfo in expressionFunctiodInfo.ExpressionParameterInfos)
				{
					Count = Count + ParamInfo.GetCountOfSubnodes();
				}
				
				return (Count);
			}
			return(Count);	
		}
		/// <summary>
		/// Returns whether the parameter has any value.
		/// This may be either a source document reference, a constant value or another functoid.
		/// </summary>
		[ConfigExclude()]
		public bool IsEmpty
		{
			get { return ((expressionFunctiodInfo == null) &&
						  (transformationProperty == null) &&
						  (ConstantValue == null)); }
		}

		#endregion	// Properties

		#region Methods

		/// <summary>
		/// Removes it's value (a source document reference, a constant value or a functoid).
		/// </summary>
		public void Empty()
		{
			// FromSourceDocument and TransformationPropertyMember keep their values.
			transformationProperty = null;
			expressionFunctiodInfo = null;
			constantValue = null;
		}

		
		/// <summary>
		/// Copy the properties form the expression parameter info.
		/// </summary>
		/// <param name="expressionParameterInfo">The expression parameter to copy the properties from.</param>
		public void Assign(ExpressionParameterInfo expressionParameterInfo)
		{
			// Only the first set value of the source is copied, in the order functoid, property,
			// constant; if the source is empty the current value stays.
			if (expressionParameterInfo.ExpressionFunctiodInfo != null)
			{
				this.ExpressionFunctiodInfo = expressionParameterInfo.ExpressionFunctiodInfo;
			}
			else if (expressionParameterInfo.TransformationProperty != null)
			{
				this.TransformationProperty = expressionParameterInfo.TransformationProperty;
			}
			else if (expressionParameterInfo.ConstantValue != null)
			{
				this.ConstantValue = expressionParameterInfo.ConstantValue;
			}
			// Copied after the value, because the TransformationProperty and ConstantValue setters
			// reset the member to empty.
			this.TransformationPropertyMember = expressionParameterInfo.TransformationPropertyMember;
			this.FromSourceDocument = expressionParameterInfo.FromSourceDocument;
		}

		/// <summary>
		/// This allows other Objects to be added to this expression
		/// </summary>
		public void AddValue(object obj)
		{
			// Anything that is not a functoid or a property is stored as a constant; a null
			// argument leaves the parameter unchanged.
			if (obj is ExpressionFunctiodInfo)
			{
				this.ExpressionFunctiodInfo = ((ExpressionFunctiodInfo)obj);
			}
			else if (obj is TransformationProperty)
			{
				this.TransformationProperty = ((TransformationProperty)obj);
			}
			else
			{
				this.ConstantValue = obj;
			}
		}

		private bool CanAddConstantValue(object obj)
		{
			// Only these primitive types are accepted as constants, and an empty string is
			// refused. A null argument would throw here.
			string		NewTypeFullName = obj.GetType().FullName;

			switch (NewTypeFullName)
			{
				case "System.String":
					if ((string)obj != string.Empty)
					{
						return(true);
					}
					break;
				case "System.Boolean":
					return(true);
				case "System.DateTime":
					return(true);
				case "System.Decimal":
					return(true);
				case "System.Double":
					return(true);
				case "System.Int16":
					return(true);
				case "System.Int32":
					return(true);
				case "System.Int64":
					return(true);
			};

			return (false);
		}

		/// <summary>
		/// Method returns true when the specified object can be used as a valid value.
		/// </summary>
		public bool CanAdd(object obj)
		{
			// Any parameter is better than no parameter
			if (this.TypeFullName == string.Empty)
			{
				return(true);
			}

			if (obj is ExpressionFunctiodInfo)
			{
                return CanAdd(obj as ExpressionFunctiodInfo);
			}

			if (obj is TransformationProperty)
			{
                return CanAdd(obj as TransformationProperty);
			}

			return CanAddConstantValue(obj);
		}

		/// <summary>
		/// Method returns true when the specified parameter can be used as a valid value.
		/// </summary>
		public bool CanAdd(ExpressionParameterInfo expressionParameterInfo)
		{
            if (expressionParameterInfo == null)
            {
                return false;
            }

			if (expressionParameterInfo.ExpressionFunctiodInfo != null)
			{
				return CanAdd(expressionParameterInfo.ExpressionFunctiodInfo);
			}

			// A member reference is checked against the parameter's declared type and not the
			// property's type, so it is tested before the property itself.
			if (expressionParameterInfo.TransformationPropertyMember != null &&
				expressionParameterInfo.TransformationPropertyMember != string.Empty)
			{
				return(this.CanAddType(expressionParameterInfo.TypeFullName));
			}

			if (expressionParameterInfo.TransformationProperty != null)
			{
				return CanAdd(expressionParameterInfo.TransformationProperty);
			}

			if (expressionParameterInfo.ConstantValue != null)
			{
				return this.CanAddConstant(expressionParameterInfo);
			}

			return (false);
		}

		/// <summary>
		/// True in case the specified type can be added to the expression.
		/// </summary>
		/// <param name="typeFullName">Fully qualified type name.</param>
		private bool CanAddType(string typeFullName)
		{
			// An unknown type never matches, unlike CanAdd(object), which accepts anything while
			// this parameter is untyped.
			if (typeFullName == null || typeFullName == string.Empty)
			{
				return (false);
			}

			if (this.TypeFullName == typeFullName)
			{
				return(true);
			}

			if (this.BaseTypeFullName == typeFullName)
			{
				return(true);
			}

			return (false);
		}

		/// <summary>
		/// Method checks whether the functoidinfo can be added to this expression.
		/// </summary>
		/// <param name="functoidInfo">The info of the functoid to add to this expression.</param>
		private bool CanAdd(ExpressionFunctiodInfo functoidInfo)
		{
			// return the type for unknown functoids.
			if (functoidInfo.TypeFullName == string.Empty)
			{
				return(true);
			}

			// There are functoids that return the same type
			if (this.TypeFullName == functoidInfo.TypeFullName)
			{
				return(true);
			}

			// There are functoids that return the same type
			if (this.BaseTypeFullName == functoidInfo.BaseTypeFullName)
			{
				return(true);
			}

			return(false);
		}

		/// <summary>
		/// Method checks whether the transformationproperty can be added to this expression.
		/// </summary>
		/// <param name="property">The property to add to this expression.</param>
		private bool CanAdd(TransformationProperty property)
		{
			// The property has the same type
			if (this.TypeFullName == property.Type.GetType().FullName)
			{
				return(true);
			}

			// The property has the same base type
			if (this.BaseTypeFullName == property.Type.GetType().FullName)
			{
				return(true);
			}

			// If ValueType is specified, compare it anyway
			if (AisValueTypeCompare(property.Type.ValueType))
			{
				return(true);
			}

			return(false);
		}

		/// <summary>
		/// True in case the specified parameter can be added.
		/// </summary>
		/// <returns>Returns true when both share the same base type.</returns>
		private bool CanAddConstant(ExpressionParameterInfo expressionParameterInfo)
		{
			if (this.BaseTypeFullName == expressionParameterInfo.BaseTypeFullName)
			{
				return(true);
			}

			return(false);
		}

		/// <summary>
		/// Returns a copy of the ExpressionParameterInfo object.
		/// </summary>
		public new ExpressionParameterInfo Clone()
		{
			// The property and the constant are shared with the copy, while a nested functoid is
			// cloned so edits to the copy's subtree stay separate.
			ExpressionParameterInfo info = (ExpressionParameterInfo) base.Clone ();
			info.transformationProperty = this.TransformationProperty;
			info.transformationPropertyMember = this.TransformationPropertyMember;
			info.constantValue = this.ConstantValue;

			if (expressionFunctiodInfo != null)
			{
				info.expressionFunctiodInfo = expressionFunctiodInfo.Clone();
			}

			return (info);
		}

		#endregion // Methods
	}
}
