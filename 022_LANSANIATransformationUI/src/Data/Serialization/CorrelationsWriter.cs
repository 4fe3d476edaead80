/*
 * Writes the correlations held in the context's CorrelationState as "Correlation" child elements
 * of a given XML node, and reads such elements back into CorrelationInfo objects that are
 * registered in that same state. Both directions report progress through StatusUpdated, passing a
 * message, the total count and a running position.
 */
using System;
using System.Xml;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	/// <summary>
	/// Zusammenfassung für CorrelationsWriter.
	/// </summary>
	internal class CorrelationsWriter: LANSANIA.Transformation.UI.Data.Serialization.IStatusProvider
	{
		/// <summary>
		/// Supplies the CorrelationState that Serialize reads from and Deserialize registers into.
		/// </summary>
		private DesignerControlContext context;

		/// <summary>
		/// Construct Writer
		/// </summary>
		public CorrelationsWriter(DesignerControlContext context)
		{
			this.context=context;
		}

		/// <summary>
		/// Serialize Element into XmlNode
		/// </summary>
		public void Serialize(XmlNode node)
		{
			XmlDocument doc=node.OwnerDocument;
			XmlElement XMLCorrelation;

			CorrelationInfo[] correlations=context.CorrelationState.GetCorrelations();
			int max=correlations.Length;
			PerformStatusUpdated(new LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs("Saving Correlations ...", max, 0));
			// Positions start at 1, so with three correlations the updates report 1, 2 and 3 out
			// of 3.
			int count=1;
			foreach(CorrelationInfo correlation in correlations)
			{
				XMLCorrelation=doc.CreateElement("Correlation");
				// Writing properties
				XMLCorrelation.SetAttribute("ref", correlation.ComponentId);
				XMLCorrelation.SetAttribute("source", correlation.SourceProperty);
				XMLCorrelation.SetAttribute("target", correlation.TargetProperty);
				XMLCorrelation.SetAttribute("name", correlation.Name);
				// These values are written with ToString, so relationType is stored as the enum
				// member name, which Deserialize parses back.
				XMLCorrelation.SetAttribute("inverted", correlation.Inverted.ToString());
				XMLCorrelation.SetAttribute("relationType", correlation.Type.ToString());
				XMLCorrelation.SetAttribute("application", correlation.Application.ToString());
				XMLCorrelation.SetAttribute("entity", correlation.Entity.ToString());
				
				node.AppendChild(XMLCorrelation);
				PerformStatusUpdated(new LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs("Saving Correlation "+ correlation.ComponentId, max, count));
				count++;
			}
			// The closing update resets the position to 0, the same as the opening one.
			PerformStatusUpdated(new LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs("Correlations saved", max, 0));
		}

		/// <summary>
		/// Deserialize Element from Node
		/// </summary>
		public void Deserialize(XmlNode node)
		{
			CorrelationInfo correlation;
			// Every child node is counted and read as a correlation element.
			int max=node.ChildNodes.Count;
			string reference, sourceProperty, targetProperty, name;
			PerformStatusUpdated(new LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs("Reading Correlation ...", max, 0));
			int count = 1;
			foreach (XmlNode child in node.ChildNodes)
			{
				// ref, source, target and name are required: if one is missing, the indexer
				// returns null and reading Value throws.
				reference = child.Attributes["ref"].Value;
				sourceProperty = child.Attributes["source"].Value;
				targetProperty = child.Attributes["target"].Value;
				name = child.Attributes["name"].Value;
				string application ="";
				// These defaults are set for each child, so a child missing an optional attribute
				// takes the default rather than the value of the previous child.
				string entity ="";
				LANSANIA.Transformation.Data.RelationType type = LANSANIA.Transformation.Data.RelationType.Correlation;
				bool inverted = false;
				// The optional attributes keep the defaults above when absent.
				if (child.Attributes["inverted"] != null)
				{
					// bool.Parse ignores case, so the "True" or "False" written by Serialize reads
					// back; any other text throws FormatException.
					inverted = bool.Parse(child.Attributes["inverted"].Value);
				}
				if (child.Attributes["application"] != null)
				{
					application = child.Attributes["application"].Value;
				}
				if (child.Attributes["entity"] != null)
				{
					entity = child.Attributes["entity"].Value;
				}
				if (child.Attributes["relationType"] != null)
				{
					// The final true argument makes parsing ignore case, so "correlation" maps to
					// RelationType.Correlation; an unknown name throws ArgumentException.
					type = (LANSANIA.Transformation.Data.RelationType) System.Enum.Parse(typeof(LANSANIA.Transformation.Data.RelationType), child.Attributes["relationType"].Value, true);
				}
				correlation = new CorrelationInfo(name, type, application, entity, sourceProperty, targetProperty, reference, inverted);
				// The correlation is registered under its ref value, the same ComponentId that
				// Serialize wrote.
				context.CorrelationState.RegisterCorrelation(reference, correlation);
				// count++ passes the current value before incrementing, so positions run from 1 to
				// max, as in Serialize.
				PerformStatusUpdated(new LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs("Reading Correlation "+ reference, max, count++));
			}
		}

		/// <summary>
		/// Fire finished event
		/// </summary>
		private void PerformFinished()
		{
			if(Finished!=null)
			{
				Finished(this, System.EventArgs.Empty);
			}

		}

		/// <summary>
		/// Fire status updated event
		/// </summary>
		private void PerformStatusUpdated(LANSANIA.Transformation.UI.Data.Serialization.StatusEventArgs e)
		{
			// The event is raised only when a handler is subscribed; invoking a null delegate
			// would throw.
			if(StatusUpdated!=null)
			{
				StatusUpdated(this, e);
			}
		}

		#region Events
		public event LANSANIA.Transformation.UI.Data.Serialization.StatusEventHandler StatusUpdated;
		public event System.EventHandler Finished;
		#endregion
	}
}
