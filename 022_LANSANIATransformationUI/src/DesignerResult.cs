/*
 * Holds what a designer run returns: the dialog outcome, the produced XML and the built assembly.
 * The assembly is only visible inside this assembly.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

namespace LANSANIA.Transformation.UI
{
	public class DesignerResult
	{
		private DialogResult dialogresult;
		private XmlDocument xml;
		private Assembly assembly;

		internal DesignerResult(DialogResult dialogResult, XmlDocument xml, Assembly assembly)
		{
			this.dialogresult = dialogResult;
			this.xml = xml;
			this.assembly = assembly;
		}

		public DialogResult Result
		{
			get{return this.dialogresult;}
		}
		public XmlDocument XmlOutput
		{
			get{return this.xml;}
		}
		internal Assembly TransformationAssembly
		{
			get{return this.assembly;}
		}
		public bool BuildSucceeded
		{
			// A null assembly counts as a failed build, whatever the dialog result or the XML
			// hold.
			get{ return assembly != null;}
		}
	}
}
