/*
 * Holds a transformation's language, several keyed tables of its parts and a list of custom
 * references, and converts the whole object to bytes with the .NET binary formatter.
 */
using System;
using System.Collections;
using System.IO;

namespace LANSANIA.Transformation.Data {
    /// <summary>
    /// BinaryFormatter needs this attribute; without it Serialize throws a SerializationException.
    /// </summary>
    [Serializable()]
    public class TransformationModel {

        /// <summary>
        /// Tables start empty and CustomReferences starts as a zero-length array, so none of these
        /// fields is null after construction.
        /// </summary>
        public TransformationModel() {
            this.TransformationComponents = new Hashtable();
            this.TransformationCodeBlocks = new Hashtable();
            this.TransformationFieldMasks = new Hashtable();
            this.TransformationFieldMaps = new Hashtable();
            this.TransformationFilterCriterias = new Hashtable();
            this.TransformationCorrelations = new Hashtable();
            this.TransformationExpressions = new Hashtable();
            this.TransformationFilterExpressions = new Hashtable();
            this.IdTable = new Hashtable();
            CustomReferences = new string[0];
        }

        public TransformationLanguage TransformationLanguage;
        public Hashtable TransformationComponents;
        public Hashtable TransformationCodeBlocks;
        public Hashtable TransformationFieldMasks;
        public Hashtable TransformationFieldMaps;
        public Hashtable TransformationFilterCriterias;
        public Hashtable TransformationCorrelations;
        public Hashtable TransformationExpressions;
        public Hashtable TransformationFilterExpressions;
        /// <summary>
        /// Though internal, this table is still written by the binary formatter, which serializes
        /// every field not marked NonSerialized.
        /// </summary>
        internal Hashtable IdTable;
        public bool PruneCollection = true;
        public string[] CustomReferences;

        public byte[] Serialize(bool excludeCodeBlocks) {
            byte[] buffer;
            MemoryStream stream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Writes this object and everything its fields reach, hashtable contents included, so
            // each stored key and value must itself be serializable.
            formatter.Serialize(stream, this);
            buffer = stream.ToArray();
            stream.Close();
            return buffer;
        }
    }
}
