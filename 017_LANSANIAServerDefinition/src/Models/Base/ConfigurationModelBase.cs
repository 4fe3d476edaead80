/*
 * Abstract base for configuration models that can be cloned, linked into a parent chain, and saved
 * to or loaded from an XML file. Clone asks the subclass for a copy through DoClone and then runs
 * the Cloned hook on that copy. WriteXml creates the file and hands an indented UTF-8 writer to
 * DoWriteXml with isRoot set to true. ImportXml reads to the first element and requires its local
 * name to equal the runtime class name before handing the reader to DoImportXml. Any failure
 * during import is rethrown with the file name and the reader's line and position.
 */
using System;
using System.Xml;
using System.IO;

namespace LANSANIA.Server.Definition.Models.Base
{
    [Serializable()]
    public abstract class ConfigurationModelBase : ICloneable
    {
        #region Protected Fields

        /// <summary>
        /// Namespace URIs that collection writers declare on the root element only.
        /// </summary>
        protected const string W3CSchema = "http://www.w3.org/2001/XMLSchema";
        protected const string W3CSchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";
        protected const string PRIDALINDataSchema = "urn:schemas-pridalin-com:xml-aisdata";

        #endregion

        #region Fields

        //************************************************
        private string typeName;
        private string typeCaption;
        //************************************************

        private ConfigurationModelBase parent;

        //************************************************

        #endregion

        //----------------------------------------------------------------

        #region functions, that have to be implemented in every inherited subclass (abstract)

        protected internal abstract ConfigurationModelBase DoClone();

        // every "inherited subclass" has to implement a DoWriteXml method for writing the model to a xml document
        protected internal abstract void DoWriteXml(XmlWriter xmlWriter, bool isRoot);

        // Every model can import the XmlSection, that belongs to him.
        // After importing the Xml-Document, every model must contain the defined structure
        protected internal abstract void DoImportXml(XmlReader xmlReader);

        #endregion

        //----------------------------------------------------------------

        #region Constructors

        protected ConfigurationModelBase()
        {
            // The caption is derived from the runtime class name. For example, "SyncLogInfo"
            // becomes "SyncLog" and "SyncLogInfos" becomes "SyncLogs", because that name ends in
            // "nfos" rather than "Info". Any other name is used unchanged.
            typeName = GetType().Name;
            if (typeName.EndsWith("Info"))
            {
                typeCaption = typeName.Substring(0, typeName.Length - 4);
            }
            else if (typeName.EndsWith("Infos"))
            {
                typeCaption = typeName.Substring(0, typeName.Length - 5) + 's';
            }
            else
            {
                typeCaption = typeName;
            }

            parent = null;
        }

        /// <summary>
        /// Only the caption is overridden here; typeName is still the runtime class name, which
        /// ImportXml and the XML writers rely on.
        /// </summary>
        protected ConfigurationModelBase(string caption)
        {
            typeName = GetType().Name;
            typeCaption = caption;
            parent = null;
        }

        #endregion

        //--------------------------------

        #region Get Infos

        public string GetTypeName()
        {
            return typeName;
        }

        public string GetTypeCaption()
        {
            return typeCaption;
        }

        #endregion

        //--------------------------------

        #region cloning

        public virtual object Clone()
        {
            // Clone itself sets no parent on the copy. Cloned runs after the subclass has built
            // the copy, so overrides can pull extra state from the original.
            ConfigurationModelBase clone = DoClone();
            clone.Cloned(this);
            return clone;
        }

        /// <summary>
        /// Empty hook that receives the original object; DocumentCollectionBase overrides it to
        /// copy references across.
        /// </summary>
        protected virtual void Cloned(ConfigurationModelBase originalConfigurationModel)
        {
        }

        #endregion

        //--------------------------------

        #region parent handling

        public ConfigurationModelBase GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Internal so that only collections in this assembly link children. Add, the indexer
        /// setter and AddSorted call it.
        /// </summary>
        internal void SetParent(ConfigurationModelBase parent)
        {
            this.parent = parent;
        }

        public ConfigurationModelBase GetParent(Type parentType)
        {
            // The walk starts at this object, so it matches itself when its type fits. The type
            // must be exactly equal, so subclasses of parentType are not matched. Returns null
            // once the top of the chain is passed.
            for (ConfigurationModelBase currentElement = this; currentElement != null; currentElement = currentElement.GetParent())
            {
                if (currentElement.GetType().Equals(parentType))
                {
                    return currentElement;
                }
            }
            return null;
        }

        #endregion

        //--------------------------------

        #region import / export

        /*************************************************/
        /**		WriteXml											**/
        /*************************************************/
        public void WriteXml(string fileName)
        {
            // FileMode.Create truncates an existing file of the same name.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(fileStream, System.Text.Encoding.UTF8))
            {
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument();

                // isRoot set to true makes collection writers add the namespace declarations to
                // the outermost element.
                DoWriteXml(xmlWriter, true);

                xmlWriter.Flush();
            }
        }

        /*************************************************/
        /**		ImportXml											**/
        /*************************************************/
        public void ImportXml(string fileName)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (XmlTextReader xmlReader = new XmlTextReader(fileStream))
            {
                // With no resolver, external resources such as DTDs or entities referenced by the
                // file are not fetched.
                xmlReader.XmlResolver = null;
                try
                {
                    ImportXml(xmlReader);
                }
                catch (ImportConfigurationModelException e)
                {

                    // The exception is rewrapped with the file name and the line and position
                    // where the reader stopped, so the message can point to the spot in the file.
                    // The inner message and the import exception type are kept.
                    throw new ImportConfigurationModelException(e.ImportExceptionType, e,
                            "XmlImport.Error", new object[] { fileName, xmlReader.LineNumber, xmlReader.LinePosition, e.Message });
                }
                catch (ConfigurationModelException e)
                {
                    throw new ConfigurationModelException(e,
                            "XmlImport.Error", new object[] { fileName, xmlReader.LineNumber, xmlReader.LinePosition, e.Message });
                }
                catch (Exception e)
                {

                    // Any other exception gets the generic "unexpected" key; its message is not
                    // passed as a format argument, only as the inner exception.
                    throw new ConfigurationModelException(e,
                            "XmlImport.UnexpectedError", new object[] { fileName, xmlReader.LineNumber, xmlReader.LinePosition });
                }
            }
        }

        private void ImportXml(XmlReader xmlReader)
        {

            // Test if the first Document is a Document, that belongs to the ModelTypeName
            if (xmlReader.NodeType != XmlNodeType.Element)
            {
                // MoveToContent skips the XML declaration, whitespace, comments and processing
                // instructions to reach the first content node.
                xmlReader.MoveToContent();
            }


            if (xmlReader.NodeType == XmlNodeType.Element)
            {
                // LocalName ignores any prefix. For example, a SyncLogInfos model only accepts a
                // root element named SyncLogInfos.
                if (!xmlReader.LocalName.Equals(GetTypeName()))
                {
                    throw new ImportConfigurationModelException(
                                ImportConfigurationModelException.ExceptionType.ImportFileNotUsable,
                                "XmlImport.UnsupportedDocumentName", new object[] { xmlReader.LocalName, GetTypeName() });
                }
            }
            else
            {
                throw new ConfigurationModelException("XmlImport.NoValidDocumentNode");
            }

            // The reader is still positioned on the start tag of the root element when the
            // subclass takes over.
            DoImportXml(xmlReader);
        }

        #endregion

    }
}
