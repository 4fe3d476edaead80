/*
 * Writes the designer's code blocks into an XML node and reads them back. Serialize turns each
 * bucket from CodeBlockState into one element with component reference, property and type
 * attributes and the code in a CDATA section. Deserialize walks the node's children and feeds them
 * back through AddCodeBlock. Both raise StatusUpdated with a total and a running position, which
 * Serializer relays as its own progress.
 */
using System;
using System.Xml;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Resources;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	internal class CodeBlockWriter : IStatusProvider
	{
		private DesignerControlContext context;

		public CodeBlockWriter (DesignerControlContext context)
		{
			this.context = context;
		}

		public void Serialize (XmlNode node)
		{
			XmlDocument doc = node.OwnerDocument;
			XmlElement el;
			XmlAttribute c, p, t;
			XmlCDataSection section;

			CodeBlockContext.CodeBlockBucket[] buckets = context.CodeBlockState.GetCodeBlocks ();

			int totalItems = buckets.Length;
			// The first report gives position 0 of the total, before any element is written.
			PerformStatusUpdated (new StatusEventArgs ("Saving Codeblocks ...", totalItems, 0));

			// Starting at 1 makes the report after each bucket read as a finished count: with 3
			// buckets the positions are 1, 2, 3.
			int currentStat = 1;

			foreach (CodeBlockContext.CodeBlockBucket b in buckets)
			{
				el = doc.CreateElement (Constants.TransfromationSchemaCodeBlock);
				// CDATA keeps characters such as < and & in the code literal instead of escaped.
				section = doc.CreateCDataSection (b.CodeBlock);

				c = doc.CreateAttribute (Constants.TransfromationSchemaAttrCompRef);
				c.Value = b.ComponentId;

				p = doc.CreateAttribute (Constants.TransfromationSchemaAttrProperty);
				p.Value = b.Property;

				t = doc.CreateAttribute (Constants.TransfromationSchemaAttrCodeBlockType);
				// The type is stored by enum name, and Deserialize parses it back ignoring case.
				t.Value = b.CodeBlockType.ToString();

				el.Attributes.Append (c);
				el.Attributes.Append (p);
				el.Attributes.Append(t);
				el.AppendChild (section);
				
				node.AppendChild (el);

				PerformStatusUpdated (new StatusEventArgs ("Saving Codeblock " + b.ComponentId, totalItems, currentStat));
				currentStat ++;
			}

			// The closing report resets the position to 0.
			PerformStatusUpdated (new StatusEventArgs ("Codeblocks saved", totalItems, 0));
		}

		public void Deserialize (XmlNode node)
		{
			CodeBlockType type;
			// The total counts every child node, including ones later skipped.
			int totalCodeBlocks = node.ChildNodes.Count;

			PerformStatusUpdated (new StatusEventArgs ("Reading CodeBlocks ...", totalCodeBlocks, 0));

			int currentRead = 1;
			foreach (XmlNode n in node.ChildNodes)
			{
				XmlAttribute c = n.Attributes[Constants.TransfromationSchemaAttrCompRef];
				XmlAttribute p = n.Attributes[Constants.TransfromationSchemaAttrProperty];
				XmlAttribute t = n.Attributes[Constants.TransfromationSchemaAttrCodeBlockType];

				// The cast yields null when the first child is not a CDATA section.
				XmlCDataSection section = n.FirstChild as XmlCDataSection;
				// Nodes without a component reference attribute are skipped, but they still
				// advance the counter.
				if (c != null)
				{
					type = (CodeBlockType)System.Enum.Parse(typeof(CodeBlockType), t.Value, true);
					// Transformation blocks are stored by component alone, while every other type
					// is also keyed by its property.
					if (type == CodeBlockType.Transformation)
					{
						context.CodeBlockState.AddCodeBlock (c.Value, section.Data);
					}
					else
					{
						context.CodeBlockState.AddCodeBlock (c.Value, p.Value, section.Data);
					}
					PerformStatusUpdated (new StatusEventArgs ("Reading CodeBlock " + c.Value, totalCodeBlocks, currentRead));
				}
				currentRead ++;
			}
		}

		private void PerformFinished()
		{
			if (this.Finished != null)
			{
				this.Finished(this, EventArgs.Empty);
			}
		}

		private void PerformStatusUpdated(StatusEventArgs e)
		{
			if (this.StatusUpdated != null)
			{
				this.StatusUpdated(this, e);
			}
		}

		#region IStatusProvider Members

		public event StatusEventHandler StatusUpdated;

		public event System.EventHandler Finished;

		#endregion
	}
}
