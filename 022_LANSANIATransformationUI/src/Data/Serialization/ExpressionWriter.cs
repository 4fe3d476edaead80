/*
 * Converts the designer's registered expressions to XML and back, so they can be saved and
 * restored. Serialize reads one of two expression states from the shared DesignerControlContext
 * and appends an Expression element per component. Each element holds a nested parameter tree
 * built by two AddElement overloads that call each other. Deserialize hands each child node to an
 * ExpressionReader and registers the result in the state matching the expression's own type.
 * Progress is reported through StatusUpdated while saving.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.Data.Serialization
{
    internal class ExpressionWriter : IStatusProvider
    {
        /// <summary>
        /// Shared designer context. Serialize only reads its expression states, and Deserialize
        /// writes into them, so both directions work on the same live state.
        /// </summary>
        private DesignerControlContext context;

        public ExpressionWriter(DesignerControlContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Appends one Expression child to node for every component that has an expression of the
        /// requested type, using the node's owner document to create elements.
        /// </summary>
        public void Serialize(XmlNode node, ExpressionType expressionType)
        {
            XmlDocument doc = node.OwnerDocument;
            XmlElement expressionElement;
            ExpressionInfo info;
            string[] compIDs;

            // The type picks which state supplies the component IDs. Any value other than Filter
            // reads IDs from the default state.
            if (expressionType == ExpressionType.Filter)
            {
                compIDs = context.FilterExpressionState.GetComponentIDs();

            }
            else
            {
                compIDs = context.ExpressionState.GetComponentIDs();
            }

            // Send initial event that we are about to start the serialize process
            int maxCompIDs = compIDs.Length;
            // The first update carries the full ID count as its maximum, even though components
            // without an expression are skipped below.
            PerformStatusUpdated(new StatusEventArgs("Saving Expressions ...", maxCompIDs, 0));

            int count = 1;
            foreach (string compID in compIDs)
            {
                info = null;

                // Only the state matching expressionType is checked. For a type that is neither
                // Default nor Filter, info stays null and nothing is written for that ID.
                if ((expressionType == ExpressionType.Default) && (context.ExpressionState.HasExpression(compID) == true))
                {
                    info = context.ExpressionState.GetExpression(compID);
                }
                if ((expressionType == ExpressionType.Filter) && (context.FilterExpressionState.HasExpression(compID) == true))
                    info = context.FilterExpressionState.GetExpression(compID);

                if (info != null)
                {
                    expressionElement = doc.CreateElement("Expression");

                    expressionElement.SetAttribute("ref", compID);
                    // The expression's own type is written, and Deserialize later uses it to
                    // choose the target state.
                    expressionElement.SetAttribute("ExpressionType", info.ExpressionType.ToString());

                    if (info.IsDefaultExpression == true)
                    {
                        expressionElement.SetAttribute("IsDefaultExpression", "true");
                    }
                    else
                    {
                        expressionElement.SetAttribute("IsDefaultExpression", "false");
                    }
                    AddElement(expressionElement, info.ExpressionParameterInfo, doc);

                    // append
                    node.AppendChild(expressionElement);

                    // Progress advances only for written elements. For example, with 5 IDs of
                    // which 3 have expressions, updates go out with 1, 2 and 3 against a maximum
                    // of 5.
                    PerformStatusUpdated(new StatusEventArgs("Saving Expressions " + compID, maxCompIDs, count));

                    count++;
                }
            }
            // After the loop the counter is one more than the number of elements written, so with
            // 3 written this sends 4.
            PerformStatusUpdated(new StatusEventArgs("Expressions saved", count, 0));
        }

        /// <summary>
        /// Writes one ExpressionParameter element under element. A parameter may carry a property
        /// reference, a nested functoid and a constant. Each one that is set becomes a child,
        /// always in that order.
        /// </summary>
        private void AddElement(XmlElement element, ExpressionParameterInfo expressionParameterInfo, XmlDocument doc)
        {
            XmlElement expressionParameterInfoElement = doc.CreateElement("ExpressionParameter");
            expressionParameterInfoElement.SetAttribute("Name", expressionParameterInfo.Name);
            expressionParameterInfoElement.SetAttribute("DisplayName", expressionParameterInfo.DisplayName);     
            expressionParameterInfoElement.SetAttribute("Description", expressionParameterInfo.Description); 
            expressionParameterInfoElement.SetAttribute("TypeAssemblyQualifiedName", expressionParameterInfo.TypeAssemblyQualifiedName);


            if (expressionParameterInfo.TransformationProperty != null)
            {
                XmlElement lblTXML = doc.CreateElement("TransformationProperty");
                lblTXML.InnerText = expressionParameterInfo.TransformationProperty.Path;

                lblTXML.SetAttribute("type", "Property");
                lblTXML.SetAttribute("functoid", "");
                lblTXML.SetAttribute("propertyMember", expressionParameterInfo.TransformationPropertyMember);

                // Added to set the if the label is from a source document or not
                if (expressionParameterInfo.FromSourceDocument == false)
                {
                    lblTXML.SetAttribute("fromSourceDocument", "false");
                }
                else
                {
                    lblTXML.SetAttribute("fromSourceDocument", "true");
                }

                expressionParameterInfoElement.AppendChild(lblTXML);
            }
            if (expressionParameterInfo.ExpressionFunctiodInfo != null)
            {
                // Recurses into the functoid overload, which in turn writes its own parameters, so
                // the XML nesting mirrors the object tree to any depth.
                AddElement(expressionParameterInfoElement, expressionParameterInfo.ExpressionFunctiodInfo, doc);
            }
            if (expressionParameterInfo.ConstantValue != null)
            {
                XmlElement lblTXML = doc.CreateElement("ConstantValue");
                // The constant is stored as escaped XML text inside the element rather than as
                // nested markup.
                lblTXML.InnerText = this.SerializeObjectToXml(expressionParameterInfo.ConstantValue);
                expressionParameterInfoElement.AppendChild(lblTXML);
            }
            element.AppendChild(expressionParameterInfoElement);
        }


        /// <summary>
        /// Writes an ExpressionFunctiod element and then one ExpressionParameter child per
        /// argument, keeping the list's order.
        /// </summary>
        private void AddElement(XmlElement element, ExpressionFunctiodInfo expressionFunctiodInfo, XmlDocument doc)
        {
            XmlElement expressionFunctiodInfoElement = doc.CreateElement("ExpressionFunctiod");
            expressionFunctiodInfoElement.SetAttribute("Name", expressionFunctiodInfo.Name);
            expressionFunctiodInfoElement.SetAttribute("MethodComponentContextName", expressionFunctiodInfo.MethodComponentContextName);
            expressionFunctiodInfoElement.SetAttribute("DisplayName", expressionFunctiodInfo.DisplayName);
            expressionFunctiodInfoElement.SetAttribute("Description", expressionFunctiodInfo.Description);
            expressionFunctiodInfoElement.SetAttribute("TypeAssemblyQualifiedName", expressionFunctiodInfo.TypeAssemblyQualifiedName);

            for (int i = 0; i < expressionFunctiodInfo.ExpressionParameterInfos.Count; i++)
            {
                AddElement(expressionFunctiodInfoElement, expressionFunctiodInfo.ExpressionParameterInfos[i], doc);
            }
              
            element.AppendChild(expressionFunctiodInfoElement);
        }

        /// <summary>
        /// Treats every child of node as an Expression element and reads it back through
        /// ExpressionReader, which is given the left and right property models and the
        /// collaboration.
        /// </summary>
        public void Deserialize(XmlNode node)
        {
            ExpressionInfo info;

            int maxCompIDs = node.ChildNodes.Count;
            ExpressionReader reader = new ExpressionReader(context.LeftPropertyModel, context.RightPropertyModel, context.Collaboration);

            PerformStatusUpdated(new StatusEventArgs("Reading Expression ...", maxCompIDs, 0));

            string compId;

            int count = 1;
            foreach (XmlNode n in node.ChildNodes)
            {
                // A child without a ref attribute gets null from the indexer, so reading Value
                // throws.
                compId = n.Attributes["ref"].Value;
                info = reader.getExpression(n);

                // The stored expression type, not a caller argument, decides which state receives
                // the expression.
                if (info.ExpressionType == ExpressionType.Filter)
                {
                    context.FilterExpressionState.RegisterExpression(compId, info);
                }
                else
                {
                    context.ExpressionState.RegisterExpression(compId, info);
                }
                count++;
            }
        }

        /// <summary>
        /// Uses XmlSerializer for the value's runtime type, so the constant's concrete class must
        /// be serializable by it. Callers pass only non-null values.
        /// </summary>
        private string SerializeObjectToXml(Object param)
        {
            XmlSerializer serializer = new XmlSerializer(param.GetType());
            string xml;
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, param);
                xml = writer.ToString();
            }
            return xml;

        }

        private void PerformFinished()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler evt = Finished;

            if (evt != null)
                evt(this, EventArgs.Empty);
        }

        private void PerformStatusUpdated(StatusEventArgs e)
        {
            StatusEventHandler evt = StatusUpdated;

            if (evt != null)
                evt(this, e);
        }

        public event StatusEventHandler StatusUpdated;

        public event EventHandler Finished;
    }
}
