/*
 * Makes sure child controls are created before any code reads the Controls collection.
 */
using System.Web.UI;

namespace AisControls.Base
{
	public abstract class SimpleControlBase : Control
	{
		public override ControlCollection Controls 
		{
			get 
			{ 
				EnsureChildControls(); 
				return base.Controls; 
			}
		}
	}
}
