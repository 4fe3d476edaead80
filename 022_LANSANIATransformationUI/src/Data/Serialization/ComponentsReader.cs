/*
 * Rebuilds the forward mapping diagram from an XML components element, turning each child element
 * into a collection control when its target property is a collection and into a simple map control
 * otherwise. Targets are looked up in the right property model and sources in the left one, both
 * by the text stored in the XML. A component whose target or source cannot be resolved, or whose
 * parent is already in the caller's disconnected list, is recorded there by id and not added to
 * the diagram. A parent element must therefore come before its children in the XML. StatusUpdated
 * reports progress after each component.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
	internal class ComponentsReader : IStatusProvider
	{
		private DesignerControlContext context;
		public ComponentsReader(DesignerControlContext context)
		{
			this.context = context;
		}

		#region IStatusProvider Members

		/// <summary>
		/// Clears the diagram first, so any earlier components are gone. Progress starts at 0 of
		/// the child count and then reports i after each child, so three children give updates 0,
		/// 1, 2 and 3.
		/// </summary>
		public void ReadFromXml(XmlNode componentsNode, ArrayList disconnectedComponents)
		{
			context.ForwardDiagram.SuspendDiagramLayout();
			context.ForwardDiagram.ClearDiagram();
			this.PerformStatusUpdated(new StatusEventArgs("Initialize Components...", componentsNode.ChildNodes.Count,0));
			int i = 1;
			foreach(XmlNode node in componentsNode.ChildNodes)
			{
				this.createComponent(node, disconnectedComponents);
				this.PerformStatusUpdated(new StatusEventArgs("Reading Components...", componentsNode.ChildNodes.Count, i));
				i++;
			}
			context.ForwardDiagram.ResumeDiagramLayout();
		}

		private void PerformStatusUpdated(StatusEventArgs e)
		{
			if(StatusUpdated != null)
				this.StatusUpdated(this, e);
		}

		/// <summary>
		/// Expects target, id and ref attributes and a first child element whose children are the
		/// sources. A missing target attribute throws before the try block is entered.
		/// </summary>
		private void createComponent(XmlNode node, ArrayList disconnectedComponents)
		{
			IMappingComponent res;
			string id;
			string parentId;
			IMappingContainer parent;
			TransformationType type = TransformationType.XSLT;

			XmlAttribute targetAttribute = node.Attributes["target"];
			XmlAttribute idAttribute = node.Attributes["id"];
			XmlAttribute refAttribute = node.Attributes["ref"];
			XmlAttribute typeAttribute = node.Attributes["transformationType"];

			// Only the length of this array is used, to tell a collection component with sources
			// from one without.
			TransformationProperty[] sources = new TransformationProperty[node.FirstChild.ChildNodes.Count];
			
			TransformationProperty target = context.RightPropertyModel.GetProperty(targetAttribute.Value);

			
			// The nested suspend is paired with the resume in finally, so layout is resumed on
			// every early return and on exceptions.
			try
			{
				context.ForwardDiagram.SuspendDiagramLayout();
				
				// Eine Komponente kann nicht angezeigt werden, wenn das Ziel 
				// oder eine der Quelle nicht im Schema vorhanden sind.
				if(target == null || disconnectedComponents.Contains(refAttribute.Value))
				{
					// Recording this id also drops every later component whose ref points here.
					disconnectedComponents.Add(idAttribute.Value);
					return;
				}
				
				if(typeAttribute != null)
				{
					// Without the attribute the type stays XSLT. An unknown name makes Enum.Parse
					// throw.
					type = (TransformationType)Enum.Parse(typeof(TransformationType), typeAttribute.Value);
				}
				
				id = idAttribute.Value;
				parentId = refAttribute.Value;
				if(target.IsCollection)
				{
					
					if(sources.Length > 0)
					{
						res = createCollectionControl(target, node.FirstChild, id, disconnectedComponents);
					}
					else
					{
						res = createCollectionControl(target, null, id, disconnectedComponents);
					}
				}
				else
				{
					// The type is passed by ref because the simple control builder may switch it
					// to XSLT_EXPRESSION before it is stored on the control.
					res = createSimpleControl(target, node.FirstChild, id, disconnectedComponents, ref type);
					((SimpleMapControl)res).TransformationType = type;
				}
				
				// Komponente wird nicht angezeigt, da 
				// zumindest eine der Quellen oder das Ziel nicht im Schema vorhanden war.
				if(disconnectedComponents.Contains(idAttribute.Value))
				{
					return;
				}
				
				// The root container is matched by its ContainerId. Any other ref is searched for
				// among its components and must be an IMappingContainer.
				if(context.ForwardDiagram.MappingContainer.ContainerId == parentId)
				{
					parent = context.ForwardDiagram.MappingContainer;
				}
				else
				{
					parent = (IMappingContainer)context.ForwardDiagram.MappingContainer.FindComponent(parentId);
				}
				parent.AddComponent(res);
				((Control)res).Select();
			}
			finally
			{
				context.ForwardDiagram.ResumeDiagramLayout();
			}
		}

		/// <summary>
		/// Only the first source child is read. An unresolved source marks the component
		/// disconnected, but the control is still returned with a null SourceCollection.
		/// </summary>
		private CollectionControl createCollectionControl(TransformationProperty target, XmlNode sourcesNode,  string componentId, ArrayList disconnectedComponents)
		{
			TransformationProperty source = null;
			CollectionControl res = new CollectionControl(context);
			res.ComponentId = componentId;
			res.TargetCollection = target;
			if(sourcesNode != null && sourcesNode.ChildNodes.Count > 0)
			{
				XmlNode node = sourcesNode.ChildNodes[0];
				source = context.LeftPropertyModel.GetProperty(node.InnerText);
				if(source == null)
				{
					disconnectedComponents.Add(componentId);
				}
			}

			res.SourceCollection = source;
			return res;
		}

		private SimpleMapControl createSimpleControl(TransformationProperty target, XmlNode sourcesNode, string componentId, ArrayList disconnectedComponents, ref TransformationType tType)
		{
			AisValueType valueType;
			string displayName;
			object v = null;
			SimpleMapControl res = new SimpleMapControl(context);
			XmlNode node;
			bool isDefaultExpression = false;
			res.ComponentId = componentId;

			TransformationProperty source;
			TransformationProperty[] sources;
			
			SimpleMapControlItem targetItem = new SimpleMapControlItem(res, false);
			targetItem.Property = target;
			res.TargetItem = targetItem;

			// Wenn der Transformation-Typ XSLT ist und keine Codeblöcke vorhanden sind, 
			// muss ein Default-Expression verwendet werden, wenn
			// 1. es mehr als eine Quelle gibt.
			// 2. innerhalb eine Quelle sich eine Konstante befindet.
			// 3. innerhalb einer Quelle ein Funktoid vorhanden ist.
			if(tType == TransformationType.XSLT && !context.CodeBlockState.HasCodeBlock(componentId))
			{
				// With one source, a constant or a non-empty functoid attribute also forces a
				// default expression. With zero sources none is used. For example, a single
				// constant source gives isDefaultExpression true.
				if(sourcesNode.ChildNodes.Count > 1)
				{
					isDefaultExpression = true;
				}
				else
				{
					for(int i=sourcesNode.ChildNodes.Count-1; i>=0 ; i--)
					{
						node = sourcesNode.ChildNodes[i];
						if(node.Attributes["type"] != null 
							&& node.Attributes["type"].Value.ToLower() == "constant")
						{
							isDefaultExpression = true;
						}
						else if(node.Attributes["functoid"] != null
							&& node.Attributes["functoid"].Value != "")
						{
							isDefaultExpression = true;
						}
					}
				}
			}

			sources = new TransformationProperty[sourcesNode.ChildNodes.Count];
			
			// Walks the sources backwards but keeps each at its XML position in the array, so
			// resolved sources reach AddSource in reverse order.
			for(int i=sourcesNode.ChildNodes.Count-1; i>=0 ; i--)
			{
				v = null;
				node = sourcesNode.ChildNodes[i];

				if(node.Attributes["type"] != null 
					&& node.Attributes["type"].Value.ToLower() == "constant")
				{
					valueType = (AisValueType)Enum.Parse(typeof(AisValueType), node.Attributes["valueType"].Value);
					displayName = node.InnerText;

					if(valueType == AisValueType.DateTime)
					{
						try
						{
							// The "R" format is the RFC 1123 pattern read as UTC and shifted to
							// local time. If parsing fails, v stays null and the value is
							// converted from its string form below.
							DateTime d = DateTime.ParseExact(node.Attributes["value"].Value, "R", System.Globalization.CultureInfo.InvariantCulture);
							v = d.ToLocalTime();
						}
						catch(Exception)
						{
						}
					}
					if(v == null)
					{
						v = TransformationProperty.Convert(AisType.String, valueType, new LANSANIA.Adapter.Data.Types.AisString(node.Attributes["value"].Value));
					}
					sources[i] = res.CreateConstant(displayName, valueType, v);
				}
				else
				{
					source = context.LeftPropertyModel.GetProperty(node.InnerText);
					if(source != null && node.Attributes["functoid"] != null)
					{
						source.Functoid = node.Attributes["functoid"].Value;
					}
					// An unresolved source stays null in the array that is passed on to
					// SetDefaultExpression.
					sources[i] = source;

					if(source == null)
					{
						disconnectedComponents.Add(componentId);
					}
					else
					{
						res.AddSource(source);
					}
				}
			}

			if(isDefaultExpression)
			{
				// Changing tType here changes the caller's type, which then becomes the control's
				// TransformationType.
				tType = TransformationType.XSLT_EXPRESSION;
				ExpressionInfo exp = new ExpressionInfo();
				exp.IsDefaultExpression = true;
				exp.SetDefaultExpression(target, sources,context.Collaboration.Context.FunctoidContexts);
				context.ExpressionState.RegisterExpression(componentId, exp);
			}
			return res;

		}

		/// <summary>
		/// Raises Finished only when a handler is attached.
		/// </summary>
		private void PerformFinished()
		{
			if(Finished != null)
			{
				this.Finished(this, System.EventArgs.Empty);
			}
		}
		
		public event StatusEventHandler StatusUpdated;
		public event EventHandler Finished;
		#endregion
	}
}
