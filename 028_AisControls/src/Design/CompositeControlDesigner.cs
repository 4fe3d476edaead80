using System;
using System.ComponentModel;
using System.Web.UI;

namespace AisControls.Design
{
	/// <summary>
	/// Provides design-time support for a custom control that derives from the CompositeControl class. 
	/// </summary>
	public class CompositeControlDesigner : System.Web.UI.Design.ControlDesigner
	{
		
		/// <summary>
		/// Walking the Controls property of every descendant forces each composite child to build
		/// its own controls before design-time HTML is produced.
		/// </summary>
		private void ensureRecursiveControls (Control parentControl)
		{
			foreach (Control control in parentControl.Controls)
			ensureRecursiveControls(control);
		}
		
		/// <summary>
		/// Returns the HTML markup that is used to represent the control at the design surface. 
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			ensureRecursiveControls((Control)this.Component);
			return base.GetDesignTimeHtml ();
		}
		/// <summary>
		/// Initializes the control designer. 
		/// </summary>
		public override void Initialize(IComponent component)
		{
			// Accepts any Control or any INamingContainer, so a non-control naming container also
			// passes this check.
			if (!(component is Control || component is INamingContainer))
			throw new ArgumentException("Component must be a container control.","component");
			base.Initialize (component);
		}
	}
}
