/*
 * Rebuilds expression definitions from saved XML. getExpression reads an expression node's type
 * and default flag, and passes its optional ExpressionParameter child on to be built and given a
 * value. A value is a functoid call, a property of the source or target model, or a serialized
 * constant. Functoid parameters go through the same value filling, so nested calls are read to any
 * depth. The two models and the collaboration supply the lookup scopes.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using LANSANIA.Transformation;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;

namespace LANSANIA.Transformation.Data
{
	public class ExpressionReader
	{
		private TransformationPropertyModel sourceModel;
		private TransformationPropertyModel targetModel;
		private CollaborationBase collaboration;

		public ExpressionReader (TransformationPropertyModel sourceModel, TransformationPropertyModel targetModel, CollaborationBase collaboration) 
		{
			this.sourceModel = sourceModel;
			this.targetModel = targetModel;
			this.collaboration = collaboration;
		}

		public ExpressionInfo getExpression (XmlNode xmlNode) 
		{
			ExpressionInfo expressionInfo = new ExpressionInfo ();
			// The parameter is optional; without it the returned expression has no parameter set.
			XmlNode expressionParamNode = xmlNode.SelectSingleNode ("ExpressionParameter");
			
			if (expressionParamNode != null)
				expressionInfo.ExpressionParameterInfo = this.getExpressionParameter (expressionParamNode);
										
			expressionInfo.ExpressionType = ExpressionType.Transformation;
			// Only the exact text FilterCriteria switches the type; a missing attribute or any
			// other value leaves Transformation.
			if (xmlNode.Attributes["ExpressionType"] != null && xmlNode.Attributes["ExpressionType"].Value == ExpressionType.FilterCriteria.ToString ())
				expressionInfo.ExpressionType = ExpressionType.FilterCriteria;

			expressionInfo.IsDefaultExpression = false;
			// The comparison is case-sensitive, so "True" or "1" leave it false.
			if (xmlNode.Attributes["IsDefaultExpression"] != null && xmlNode.Attributes["IsDefaultExpression"].Value == "true")
				expressionInfo.IsDefaultExpression = true;		

			return expressionInfo;		
		}

		private ExpressionParameterInfo getExpressionParameter (XmlNode xmlNode) 
		{			
			// The Name, DisplayName, Description and TypeAssemblyQualifiedName attributes must all
			// be present. The type name is resolved with Type.GetType, which gives null if the
			// type cannot be found.
			string assemblyQualifiedName = xmlNode.Attributes["TypeAssemblyQualifiedName"].Value;			ExpressionParameterInfo expressionParameterInfo = new ExpressionParameterInfo (Type.GetType (assemblyQualifiedName), xmlNode.Attributes["Name"].Value, xmlNode.Attributes["DisplayName"].Value, xmlNode.Attributes["Description"].Value);						this.SetExpressionParameterValue (xmlNode, ref expressionParameterInfo);			
			return expressionParameterInfo;
		}
		
		/// <summary>
		/// Child nodes are tried in a fixed order: ExpressionFunctiod, then TransformationProperty,
		/// then ConstantValue. The first one present decides the value; with none, the parameter is
		/// left unchanged.
		/// </summary>
		private void SetExpressionParameterValue (XmlNode xmlNode, ref ExpressionParameterInfo expressionParameterInfo)
		{			
			XmlNode childNode = xmlNode.SelectSingleNode ("ExpressionFunctiod");
			if (childNode != null) 
			{
				expressionParameterInfo.ExpressionFunctiodInfo = this.getExpressionFunctiod (childNode);
				return;
			}

			childNode = xmlNode.SelectSingleNode ("TransformationProperty");
			if (childNode != null) 
			{		
				bool fromSourceSchema = true;				
				// No attribute, or any value other than exactly false, reads the property from the
				// source model.
				if (childNode.Attributes["fromSourceDocument"] != null)
				{
					if (childNode.Attributes["fromSourceDocument"].Value == "false")
						fromSourceSchema = false;
					else
						fromSourceSchema = true;
				}
				expressionParameterInfo.TransformationProperty = this.getTransformationProperty (childNode, fromSourceSchema);
				if (childNode.Attributes["propertyMember"] != null)
					expressionParameterInfo.TransformationPropertyMember = childNode.Attributes["propertyMember"].Value ;					
				expressionParameterInfo.FromSourceDocument = fromSourceSchema;				
				return;
			}

			childNode = xmlNode.SelectSingleNode ("ConstantValue");
			if (childNode != null) 
				expressionParameterInfo.ConstantValue = this.DeserializeXmlToObject (childNode.InnerText, expressionParameterInfo.BaseTypeAssemblyQualifiedName);
		}

		private ExpressionFunctiodInfo getExpressionFunctiod (XmlNode xmlNode) 
		{
			String methodComponentName = xmlNode.Attributes["MethodComponentContextName"].Value;
			String methodContextName = xmlNode.Attributes["Name"].Value;
			
			ExpressionFunctiodInfo expressionFunctiodInfo;
			// Functoids of this component name are built in and looked up by name. Any other
			// component name is searched for among the collaboration's functoid contexts.
			if (methodComponentName == "AISExpressionEditorInternal")
			{
				expressionFunctiodInfo = ExpressionInternalFunctoid.GetInteralFunctoid (methodContextName);
				// Its untyped parameters (the statements of an inline if) take the type it was saved with.
				expressionFunctiodInfo.SetType (Type.GetType (xmlNode.Attributes["TypeAssemblyQualifiedName"].Value));
				// Each declared parameter takes its value from the ExpressionParameter child with
				// the same Name. Declared parameters with no matching child are left as declared,
				// and children with unknown names are ignored.
				for (int k=0; k<expressionFunctiodInfo.ExpressionParameterInfos.Count; k++)
				{
					ExpressionParameterInfo expPInfo = expressionFunctiodInfo.ExpressionParameterInfos[k];
					foreach (XmlNode childNode in xmlNode.SelectNodes ("ExpressionParameter"))
					{
						if (expPInfo.Name == childNode.Attributes["Name"].Value)
							this.SetExpressionParameterValue (childNode, ref expPInfo);							
					}
				}
				return expressionFunctiodInfo;
			}
			else
			{
				// Returns for the first method whose component name and method name both match; if
				// none match, control falls through to return null.
				foreach (IFunctoidContext _functoidContext in collaboration.Context.FunctoidContexts)
				{ 
					if (_functoidContext.Name != methodComponentName)
						continue;
		
					foreach (IIntegrationMethodContext _integrationMethodContext in _functoidContext.IntegrationMethodContexts)
					{
						if (_integrationMethodContext.Name == methodContextName)
						{
							expressionFunctiodInfo = new ExpressionFunctiodInfo (_integrationMethodContext);

							for (int k=0; k<expressionFunctiodInfo.ExpressionParameterInfos.Count; k++)
							{
								ExpressionParameterInfo expPInfo = expressionFunctiodInfo.ExpressionParameterInfos[k];
								foreach (XmlNode childNode in xmlNode.SelectNodes ("ExpressionParameter"))
								{
									if (expPInfo.Name == childNode.Attributes["Name"].Value)
										this.SetExpressionParameterValue (childNode, ref expPInfo);							
								}
							}
							return expressionFunctiodInfo;
						}
					}
				}
			}
			return null;
		}

		private TransformationProperty getTransformationProperty (XmlNode xmlNode, bool fromSourceModel)
		{	
			TransformationProperty tpNode = null;
			if (fromSourceModel)
				tpNode = sourceModel.GetProperty (xmlNode.InnerText);
			else			
				tpNode = targetModel.GetProperty (xmlNode.InnerText);					

			return tpNode;
		}

		private object DeserializeXmlToObject (string xml, string assemblyQualifiedName)
		{			
			StringReader stringReader = null;
			XmlTextReader xmlReader = null;

			// Empty or missing constant text yields null without creating a serializer.
			if (xml == null || xml == String.Empty)
				return null;

			XmlSerializer serializer = new XmlSerializer(Type.GetType (assemblyQualifiedName));						
            try 
			{
                stringReader =  new StringReader (xml);
                xmlReader = new XmlTextReader (stringReader);                
                // Turning off the resolver keeps the reader from loading external DTDs or entities
                // named in the constant's XML.
                xmlReader.XmlResolver = null;
                
				return serializer.Deserialize (xmlReader);
            }
            finally 
			{
				// Both readers are closed even if deserialization throws.
				if (stringReader != null)
					stringReader.Close ();					
                
                if (xmlReader != null)
					xmlReader.Close ();            
            }            
		}		
	}
}
