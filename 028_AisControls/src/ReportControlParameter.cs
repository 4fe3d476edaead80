using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using AisControls.Base;

namespace AisControls
{
	/// <summary>
	/// A report control parameter that is part of a <c>ReportFormDataProvider</c> control.
	/// </summary>
	[Browsable(false), ParseChildren(true, "LiteralValue"), DefaultProperty("LiteralValue")] 
	public class ReportControlParameter: SimpleControlBase
	{
		
		/// <summary>
		/// Gets the value of ParameterName.
		/// </summary>
		[Category("Configuration"),Bindable(true)] 
		[DefaultValue("")]
		public string ParameterName
		{
			get
			{
				// A null name or identity reads back as "", which sortParameters treats as no
				// identity.
				if (_parameterName!=null)
				{
					return _parameterName;
				}
				return "";
			}
			set
			{
				_parameterName=value;
			}
		}
		
		/// <summary>
		/// Gets the value of ParameterIdentity
		/// </summary>
		[Category("Configuration"),Bindable(true), DefaultValue("")]
		public string ParameterIdentity
		{
			get
			{
				if (parameterIdentity!=null)
				{
					return parameterIdentity;
				}
				return "";
			}
			set
			{
				parameterIdentity=value;
			}
		}
		/// <summary>
		/// Gets the value of Value.
		/// </summary>
		[Category("Configuration"),Bindable(true),DefaultValue("")]
		public object Value
		{
			get
			{
				// When no Value is set, the text of the nested literal is used; that literal must
				// exist or this read throws.
				if (_value==null)
				{
					return _literalValue.Text;
				}
				return _value;
			}
			set
			{
				_value = value;
			}
		}
		/// <summary>
		/// Collection for containing the literal values.
		/// </summary>
		[DefaultValue(""),
		Category("Configuration"),Bindable(true)]
		public Literal LiteralValue
		{
			get
			{
				return _literalValue;
			}
			set
			{
				_literalValue = value;
			}
		}
		/// <summary>
		/// Causes the control to bind to the specified data source.
		/// </summary>
		public override void DataBind()
		{
			base.DataBind();
			dataBindCalled = true;
		}
		/// <summary>
		/// Ensures that both NamingContainer and Parent are set.
		/// </summary>
		internal void EnsureDataBindProperties()
		{
			// Raises DataBinding at most once, whether through DataBind or this method.
			if (! dataBindCalled)
			{
				dataBindCalled = true;
				base.OnDataBinding(EventArgs.Empty);
			}
		}
		#region Private Fields
		protected string _parameterName;
		protected string parameterIdentity;
		protected object _value;
		protected Literal _literalValue;
		bool dataBindCalled;
		#endregion
	}
}
