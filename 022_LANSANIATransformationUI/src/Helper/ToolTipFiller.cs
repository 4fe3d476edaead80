/*
 * Builds multi-line tooltip text for transformation properties from localized labels in the
 * ToolTipFiller resource set. FillConstantToolTip lists the name, default value and data type.
 * FillToolTip adds an identity marker, caption, path, read-only, required, maximum length and an
 * optional identity provider. Both methods append extra information after a blank line when it is
 * not empty. Document properties get only a no-information text.
 */
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.Helper
{
	/// <summary>
	/// Summary description for ToolTipFiller.
	/// </summary>
    internal class ToolTipFiller
	{
		public string FillConstantToolTip(TransformationProperty transformationProperty, string information)
		{
            // A new ResourceManager is created on each call.
            ResourceManager resources = new ResourceManager("LANSANIA.Transformation.UI.Helper.ToolTipFiller", Assembly.GetExecutingAssembly()); 
			string tooltiptext;
			// transformationProperty must not be null here, because PropertyInformation is read
			// before any check.
			if (!transformationProperty.PropertyInformation.IsDocument)
			{
				tooltiptext = resources.GetString("constantText")+"\n";
				tooltiptext = tooltiptext +resources.GetString("nameText")+" "+ transformationProperty.Name	+ "\n";
				tooltiptext = tooltiptext +resources.GetString("valueText")+" "+ transformationProperty.PropertyInformation.DefaultValue + "\n"; 
				tooltiptext = tooltiptext +resources.GetString("dataTypeText")+" "+ transformationProperty.PropertyInformation.DataType;
				// A null information still passes this test and appends two line breaks with
				// nothing after them.
				if(information != string.Empty)
				{
					tooltiptext += "\n\n";
					tooltiptext += information;
				};
			}
			else
			{
				tooltiptext = resources.GetString("noInformationText"); 
			};
			return tooltiptext;
		}

		public string FillToolTip(TransformationProperty transformationProperty, string information)
		{
            ResourceManager resources = new ResourceManager("LANSANIA.Transformation.UI.Helper.ToolTipFiller", Assembly.GetExecutingAssembly()); 
			// A null property returns null, before PropertyInformation is touched.
			if (transformationProperty == null)
				return null;
			string tooltiptext = string.Empty;
			if (!transformationProperty.PropertyInformation.IsDocument)
			{
				// Primary identity is tested first, so a property with both flags gets only the
				// primary-identity label.
				if (transformationProperty.PropertyInformation.PrimaryIdentity)
					tooltiptext = resources.GetString("primaryIdentityLabel")+"\n";
				else if (transformationProperty.PropertyInformation.Identity)
					tooltiptext = resources.GetString("identityLabel")+"\n";
				tooltiptext = tooltiptext +
					resources.GetString("captionText") + " " + transformationProperty.Caption + "\n";
				tooltiptext = tooltiptext +
					resources.GetString("nameText")+" "+ transformationProperty.Name	+ "\n";
				tooltiptext = tooltiptext +
					resources.GetString("pathText")+" "+ transformationProperty.Path + "\n"; 
				tooltiptext = tooltiptext +
					resources.GetString("dataTypeText")+" "+ transformationProperty.PropertyInformation.DataType + "\n";
				tooltiptext = tooltiptext +
					resources.GetString("readonlyText")+" "+transformationProperty.PropertyInformation.ReadOnly + "\n";
				tooltiptext = tooltiptext +
					resources.GetString("requiredText")+" "+transformationProperty.PropertyInformation.Required + "\n"; 
				tooltiptext = tooltiptext +
					resources.GetString("maxLengthText")+" "+transformationProperty.PropertyInformation.MaxLength;
				// The maximum-length line has no trailing newline, so the provider line supplies
				// its own; it appears only when the name is neither null nor empty.
				if(transformationProperty.PropertyInformation.IdentityProviderName != string.Empty && transformationProperty.PropertyInformation.IdentityProviderName != null)
				{
					tooltiptext += "\n";
					tooltiptext = tooltiptext + 
						resources.GetString("identityProviderText") + " " + transformationProperty.PropertyInformation.IdentityProviderName;
				}
				if(information != string.Empty)
				{
					tooltiptext += "\n\n";
					tooltiptext += information;
				};
			}
			else
			{
				tooltiptext = resources.GetString("noInformationText"); 
			}

			return tooltiptext;
		}
	}
}
