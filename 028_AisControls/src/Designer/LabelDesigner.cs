/*
 * Design-time rendering for the Label control: shows the Label's Property value as placeholder
 * text, or a fixed name when Property is unset.
 */
namespace AisControls.Designer
{
	using System.Web.UI.Design;

	public class LabelDesigner : ControlDesigner
	{
        public override string GetDesignTimeHtml()
        {
            string returnString = "AisControls:Label";
            Label label = (Label)Component;

            if (label.Property != null)
            {
                returnString = label.Property;
            }

            return returnString;
        }
	}
}
