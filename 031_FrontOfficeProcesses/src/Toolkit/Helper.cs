using System;
using System.Xml.Serialization;
using System.IO;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;


namespace FrontOffice.Processes.Toolkit
{
	/// <summary>
	/// Summary description for Helper.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Updates the SyncLogs of all the transformations with the given source entity
		/// All the transformations that reference the source entity will be updated
		/// In addition there is also the reversed case checked
		/// For each transformation that has the source entity as 
		/// the source entity and the target entity
		/// as it's target entity the correspond aka. reverse transformation is updated.
		/// There is also the special case for Bi-directional transformations checked, what means this will be updated as well
		/// </summary>
		/// <param name="sourceEntityBase">The source entity for all transformations that will be updated</param>
		/// <param name="sourceDocument">the source document</param>
		/// <param name="targetDocument">The target document</param>
		/// <param name="sourceIdentity">the identity of the document</param>
		/// <param name="targetIdentity">the identity of the target document id</param>
		public static void UpdateAllSyncLogs(AisDocument targetDocument, AisDocument sourceDocument
										  , Identity targetIdentity, Identity sourceIdentity
										  , EntityBase targetEntityBase, EntityBase sourceEntityBase
										  , DateTime processRunDate)
		{
			// The caller gets no timings back, so the two timers exist only to satisfy the
			// overload that measures its steps.
			ExecutionTime getTransformationCollection = new ExecutionTime();
			ExecutionTime updateSingleSyncLog = new ExecutionTime();
			UpdateAllSyncLogs(targetDocument,sourceDocument
				,targetIdentity,sourceIdentity
				,targetEntityBase,sourceEntityBase,processRunDate
				,ref getTransformationCollection,ref updateSingleSyncLog);
		}

		/// <summary>
		/// Updates the SyncLogs of all the transformations with the given source entity
		/// All the transformations that reference the source entity will be updated
		/// In addition there is also the reversed case checked
		/// For each transformation that has the source entity as 
		/// the source entity and the target entity
		/// as it's target entity the correspond aka. reverse transformation is updated.
		/// There is also the special case for Bi-directional transformations checked, what means this will be updated as well
		/// </summary>
		/// <param name="sourceEntityBase">The source entity for all transformations that will be updated</param>
		/// <param name="sourceDocument">the source document</param>
		/// <param name="targetDocument">The target document</param>
		/// <param name="sourceIdentity">the identity of the document</param>
		/// <param name="targetIdentity">the identity of the target document id</param>
		public static void UpdateAllSyncLogs(AisDocument targetDocument, AisDocument sourceDocument
			, Identity targetIdentity, Identity sourceIdentity
			, EntityBase targetEntityBase, EntityBase sourceEntityBase
			, DateTime processRunDate
			, ref ExecutionTime getTransformationCollection, ref ExecutionTime updateSingleSyncLog)
		{

			// The first pass marks the end of the timed step that fetches the transformation
			// collection, because enumeration only begins when the loop starts.
			bool bIsFirstPass = true;
			getTransformationCollection.StartStep();
			// Update all syncLogs
			foreach (TransformationBase trans in sourceEntityBase.Parent.Parent.Transformations)
			{
				// This closes the collection timer once, on the first item, so that the time spent
				// updating sync logs is not counted in it.
				if ( bIsFirstPass )
					getTransformationCollection.EndStep();

				bIsFirstPass = false;			
				// Update transformations if source entity equals sourceEntity and the targetEntity of the
				// transformations are the same
				if (  EntityEquals( trans.SourceEntity , sourceEntityBase)
					&& EntityEquals( trans.TargetEntity , targetEntityBase) )  
				{
					// update the SyncLogs of the source document
					updateSingleSyncLog.StartStep();
					// The forward transformation pairs the source identity with the source
					// document and the target identity with the target document.
					trans.UpdateSourceSyncLog(sourceIdentity,sourceDocument);
					updateSingleSyncLog.EndStep();
					
					// Each log update is timed as its own step, so two updates add two steps to
					// the step count.
					updateSingleSyncLog.StartStep();
					// if the source entity equals the target entity the SyncLogs are the same
					trans.UpdateTargetSyncLog(targetIdentity,targetDocument);
					updateSingleSyncLog.EndStep();
				}

				// Update transformations if they are the reverse transformations

				if (  EntityEquals( trans.SourceEntity , targetEntityBase)
					&& EntityEquals( trans.TargetEntity , sourceEntityBase) )  
				{
					// update the SyncLogs of the source document
					updateSingleSyncLog.StartStep();
					// In a reverse transformation the roles swap: the target document becomes its
					// source side and the source document becomes its target side.
					trans.UpdateSourceSyncLog(targetIdentity,targetDocument);
					updateSingleSyncLog.EndStep();

					updateSingleSyncLog.StartStep();
					// if the source entity equals the target entity the SyncLogs are the same
					trans.UpdateTargetSyncLog(sourceIdentity,sourceDocument);
					updateSingleSyncLog.EndStep();
				}

			}

			// If the collection is empty the loop body never runs, so the collection timer is
			// closed here instead.
			if ( bIsFirstPass )
				getTransformationCollection.EndStep();

		}

		
		/// <summary>
		/// Return true if the name of the two entities equals
		/// and the name of the parent (adapter) is the same
		/// </summary>
		private static bool EntityEquals(EntityBase e1, EntityBase e2)
		{
			// Entities match by name and by the name of their parent adapter, not by reference.
			// Entities that share a name across different adapters are therefore kept apart.
			return ( (e1.Name == e2.Name) 
				&& (e1.Parent.Name == e2.Parent.Name) );			
		}





		/// <summary>
		/// Serializes a Document including header to an XML string
		/// </summary>
		public static string SerializeObjectToXml(object param)
		{
				XmlSerializer xmlSer;
				// The writer is closed only after ToString, because the text must be read out
				// before the writer is released.
				StringWriter writer = new StringWriter();
				
				
				// The serializer is built from the runtime type of the value, so a null argument
				// fails here.
				xmlSer = new XmlSerializer(param.GetType());
				xmlSer.Serialize(writer, param);

			
				string xmlString = writer.ToString();
				writer.Close();

				return xmlString;
		}


		/// <summary>
		/// Deserialize an XML object to the object specified through the type
		/// </summary>
		public static object DeserializeXmlToObject(string type, string xml)
		{
				// Null or empty XML yields null and no deserialization is attempted.
				if (xml == null || xml == string.Empty)
					return null;

 				object returnObj;
				XmlSerializer xmlDeSer;
				
				StringReader reader = new StringReader(xml);
				
				// The type name must be resolvable by Type.GetType from this context. A name that
				// does not resolve gives null here, and the XmlSerializer constructor then fails.
				xmlDeSer = new XmlSerializer(Type.GetType(type));
				returnObj = xmlDeSer.Deserialize(reader);

			
				reader.Close();

				return returnObj;
		}
	}
}
