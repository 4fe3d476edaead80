using System.Web.UI;

namespace AisControls.Base
{
	/// <summary>
	/// Base class for creating a control with child controls.
	/// </summary>
	public abstract class CompositeControlBase : System.Web.UI.WebControls.WebControl, INamingContainer 
	{
		
		/// <summary>
		/// Returns the collection of child controls. 
		/// </summary>
		
		public override System.Web.UI.ControlCollection Controls 
		{
			// Building children before returning them means callers never see an empty collection
			// just because creation had not yet run.
			get 
			{				
				EnsureChildControls();
				return base.Controls;
			}
		}
		
	}
}
