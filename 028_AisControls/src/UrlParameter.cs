/*
 * A name/value pair for a row link URL. The value is either fixed in ParameterValue or read from
 * the column named by ParameterProperty. EnsureDataBindProperties raises DataBinding at most once,
 * unless DataBind already ran, so bound ParameterValue expressions are evaluated.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using AisControls.Base;

namespace AisControls
{
	public class UrlParameter : SimpleControlBase
	{
		#region override and declare Properties
		private string _name;
		[DefaultValue("")]
		public string ParameterName
		{
			get 
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		private string _value;
		[Bindable(true), DefaultValue("")]
		public string ParameterValue
		{
			get 
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		private string _property;
		[DefaultValue("")]
		public string ParameterProperty
		{
			get 
			{
				return this._property;
			}
			set
			{
				this._property = value;
			}
		}
		#endregion
		/// <summary>
		/// Set by either DataBind or EnsureDataBindProperties, so binding expressions are evaluated
		/// only once through this path.
		/// </summary>
		private bool dataBindCalled;
		public override void DataBind()
		{
			base.DataBind();
			dataBindCalled = true;
		}
		internal void EnsureDataBindProperties()
		{
			// Raises only this control's DataBinding event, without binding children, and only
			// when neither method has run yet.
			if (!dataBindCalled) 
			{
				dataBindCalled = true;
				base.OnDataBinding(EventArgs.Empty);
			}
		}
		public UrlParameter(){}
	}
}
