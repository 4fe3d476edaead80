/*
 * Builds and reads the whole transformation XML document by combining the section writers.
 * SaveTransformation creates a root element carrying language, prune and custom-reference
 * attributes plus the section elements, then lets each writer fill its section. Every writer's
 * StatusUpdated is relayed through this class's own event. LoadTransformation finds the sections
 * by absolute XPath, applies the root attributes to the context, and deserializes masks, code
 * blocks, expressions, filter expressions, correlations and finally components. It then strips
 * state belonging to the components the component reader reports as disconnected.
 */
using System;
using System.Collections;
using System.Xml;

using LANSANIA.Transformation.UI;
using LANSANIA.Transformation.UI.Resources;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	internal class Serializer : IStatusProvider
	{
		private DesignerControlContext context;

		public Serializer(DesignerControlContext context)
		{
			this.context = context;
		}

		public XmlDocument SaveTransformation()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement master = doc.CreateElement(Constants.TransfromationSchemaMaster);
			XmlElement comp = doc.CreateElement(Constants.TransfromationSchemaComponents);
			XmlElement cb = doc.CreateElement(Constants.TransfromationSchemaCodeBlocks);
			XmlElement fm = doc.CreateElement(Constants.TransfromationSchemaFieldMaps);
			XmlElement fmsk = doc.CreateElement(Constants.TransfromationSchemaFieldMasks);
			XmlElement cr = doc.CreateElement(Constants.TransfromationSchemaCustomReferences);
			XmlElement correlations = doc.CreateElement(Constants.TransfromationSchemaCorrelations);
			XmlElement expressions = doc.CreateElement(Constants.TransfromationSchemaExpressions);
			XmlElement filterExpressions = doc.CreateElement(Constants.TransfromationSchemaFilterExpressions);

			XmlAttribute tlang = doc.CreateAttribute(Constants.TransformationXmlAttributeLanguage);
			XmlAttribute tprune = doc.CreateAttribute(Constants.TransformationXmlAttributePrune);

			// Prune is written as lowercase text, but on load only a value equal to "false",
			// ignoring case, changes the context.
			if (context.PruneCollection)
			{
				tprune.Value = "true";
			}
			else
			{
				tprune.Value = "false";
			}

			XmlAttribute tl = doc.CreateAttribute(Constants.TransformationXmlAttributeCustomReferences);

			// Append order fixes the sections' order in the file, while loading finds each one by
			// path, so reading does not depend on that order.
			master.AppendChild(comp);
			master.AppendChild(cb);
			master.AppendChild(fm);
			master.AppendChild(fmsk);
			master.AppendChild(correlations);
			master.AppendChild(expressions);
			master.AppendChild(filterExpressions);

			master.Attributes.Append(tlang);
			master.Attributes.Append(tprune);
			master.Attributes.Append(tl);

			// Values can be set after appending because the appended attribute objects are the
			// ones assigned here.
			tlang.Value = context.TransformationLanguage.ToString();
			// The references are joined with semicolons, matching the split on ';' during load.
			tl.Value = this.GetCustomReferencesString(context.CustomReferences);

			doc.AppendChild(master);

			ComponentsWriter compWriter = new ComponentsWriter(this.context);
			// Routing through ChildStatusUpdated makes each writer's progress appear as this
			// object's StatusUpdated.
			compWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);

			compWriter.SaveToXml(comp);

			CodeBlockWriter cbWriter = new CodeBlockWriter(this.context);
			cbWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);

			cbWriter.Serialize(cb);

			FieldMaskWriter fmskWriter = new FieldMaskWriter(this.context);
			fmskWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);

			fmskWriter.Serialize(fmsk);

			CorrelationsWriter correlationWriter = new CorrelationsWriter(this.context);
			correlationWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);

			correlationWriter.Serialize(correlations);

			ExpressionWriter eWriter = new ExpressionWriter(this.context);
			eWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);
			// One writer fills both expression sections, choosing which entries to write by
			// ExpressionType.
			eWriter.Serialize(expressions, ExpressionType.Transformation);
			eWriter.Serialize(filterExpressions, ExpressionType.Filter);

			return doc;
		}

		/// <summary>
		/// The document is handed on as an object and cast back inside LoadTransformationInternal.
		/// </summary>
		public void LoadTransformation (XmlDocument doc) 
		{
			this.LoadTransformationInternal(doc);
		}

		public event StatusEventHandler StatusUpdated;

		public event System.EventHandler Finished;

		/// <summary>
		/// Neither save nor load raises Finished themselves, so callers signal completion through
		/// this method.
		/// </summary>
		public void SendFinish()
		{
			if (this.Finished != null)
			{
				this.Finished(this, EventArgs.Empty);
			}
		}



		private void LoadTransformationInternal(object target)
		{
			XmlDocument doc = (XmlDocument)target;

			// Every path starts at the document root, so the master element must be the root for
			// any section to be found.
			XmlElement comps = (XmlElement)doc.SelectSingleNode ("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaComponents);
		    XmlElement expressions = (XmlElement)doc.SelectSingleNode("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaExpressions);
            XmlElement filterExpressions = (XmlElement)doc.SelectSingleNode("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaFilterExpressions);
			XmlElement cbs = (XmlElement)doc.SelectSingleNode ("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaCodeBlocks);
			XmlElement fms = (XmlElement)doc.SelectSingleNode ("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaFieldMaps);
			XmlElement fmsk = (XmlElement)doc.SelectSingleNode ("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaFieldMasks);
			XmlElement correlations = (XmlElement)doc.SelectSingleNode ("/" + Constants.TransfromationSchemaMaster + "/" + Constants.TransfromationSchemaCorrelations);

			XmlAttribute tlang = doc.SelectSingleNode("/" + Constants.TransfromationSchemaMaster).Attributes[Constants.TransformationXmlAttributeLanguage];
			XmlAttribute crefs = doc.SelectSingleNode("/" + Constants.TransfromationSchemaMaster).Attributes[Constants.TransformationXmlAttributeCustomReferences];
			XmlAttribute tprune = doc.SelectSingleNode("/" + Constants.TransfromationSchemaMaster).Attributes[Constants.TransformationXmlAttributePrune];

			// A missing prune attribute, or any value other than "false", leaves PruneCollection
			// as it was.
			if (tprune != null)
			{
				if (tprune.Value.ToLower() == "false")
				{
					context.PruneCollection = false;
				}
			}

			// The component section is the only required one, and its absence throws an
			// ArgumentException with a localized message.
			if (comps == null)
			{
				throw new System.ArgumentException (ErrorMessages.GetMessage ("Message_TransformationFileHasIncorrectFormat"));
			}

			// The component reader fills this list, and CleanUp reads its entries as string ids.
			ArrayList disConnectedComponents = new ArrayList ();

			if (tlang != null)
			{
				// The name is parsed ignoring case, and an unknown name makes Enum.Parse throw. A
				// parsed language other than CSharp throws ApplicationException, and a missing
				// attribute leaves the context's language unchanged.
				context.TransformationLanguage = (TransformationLanguage)System.Enum.Parse (typeof(TransformationLanguage), tlang.Value, true);
				if (context.TransformationLanguage != TransformationLanguage.CSharp)
				{
					throw new System.ApplicationException(ErrorMessages.GetMessage("Message_TransformationLanguageVisualBasicNotSupported"));
				}
			}

			// References are added to the existing collection rather than replacing it:
			// "System.Xml.dll;Custom.dll" adds two entries, while an empty or blank value adds
			// none.
			if (crefs != null && crefs.Value != null)
			{
				string s = crefs.Value.Trim();

				if (s.Length > 0)
				{
					context.CustomReferences.AddRange(s.Split(';'));
				}
			}

			if (fmsk != null)
			{
				FieldMaskWriter maskWriter = new FieldMaskWriter (context);
				maskWriter.StatusUpdated += new StatusEventHandler (this.ChildStatusUpdated);
				maskWriter.Deserialize(fmsk);
			}

			if (cbs != null)
			{
				CodeBlockWriter cbWriter = new CodeBlockWriter (context);
				cbWriter.StatusUpdated += new StatusEventHandler (this.ChildStatusUpdated);
				cbWriter.Deserialize (cbs);
			}

			if (expressions != null)
			{
				ExpressionWriter expressionWriter = new ExpressionWriter(context);
				expressionWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);
				expressionWriter.Deserialize(expressions);
			}

			if (filterExpressions != null)
			{
				ExpressionWriter filterExpressionWriter = new ExpressionWriter(context);
				filterExpressionWriter.StatusUpdated += new StatusEventHandler(this.ChildStatusUpdated);
				filterExpressionWriter.Deserialize(filterExpressions);
			}

			if (correlations != null)
			{
				CorrelationsWriter corrWriter = new CorrelationsWriter (context);
				corrWriter.StatusUpdated += new StatusEventHandler (this.ChildStatusUpdated);
				corrWriter.Deserialize (correlations);
			}

			// Components load last, because CleanUp then removes code blocks, criteria and
			// correlations that the earlier steps loaded for disconnected components.
			if (comps != null) 
			{
				ComponentsReader compReader = new ComponentsReader (context);
				compReader.StatusUpdated += new StatusEventHandler (this.ChildStatusUpdated);
				compReader.ReadFromXml (comps, disConnectedComponents);
			}

			this.CleanUp (disConnectedComponents);
		}

		private string GetCustomReferencesString(System.Collections.Specialized.StringCollection cols)
		{
			// For the entries {"A", "B"} the loop builds "A;B;", and the trailing semicolon is cut
			// to give "A;B". An empty collection gives an empty string.
			string s = string.Empty;
			foreach(string str in cols)
			{
				s += str + ";";
			}

			if (s.EndsWith(";"))
			{
				s = s.Substring(0, s.Length - 1);
			}

			return s;
		}

		private void PerformStatusUpdated(StatusEventArgs e)
		{
			if (StatusUpdated != null)
			{
				StatusUpdated(this, e);
			}
		}

		private void ChildStatusUpdated(object sender, StatusEventArgs e)
		{
			PerformStatusUpdated(e);
		}

		private void CleanUp (ArrayList disconnectedComponents)
		{
			// Each disconnected id is used as the key for removing its code blocks, its criteria
			// and its correlation.
			foreach(string s in disconnectedComponents)
			{
				context.CodeBlockState.RemoveCodeBlock(s);
				context.CodeBlockState.RemoveCriterias(s);
				context.CorrelationState.RemoveCorrelation(s);
			}
		}
	}
}
