/*
 * Collection base that adds lookup by Name. FindDocumentWithName does a linear scan for the first
 * element whose Name equals the given string. GetChild walks a separated path that alternates
 * between property lookups on documents and name lookups on named collections.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Base
{
    [Serializable()]
    public abstract class NamedConfigurationModelCollectionBase : ConfigurationModelCollectionBase
    {
        protected NamedConfigurationModelCollectionBase()
            : base()
        {
        }

        protected NamedConfigurationModelCollectionBase(string typeCaption)
            : base(typeCaption)
        {
        }

        protected NamedConfigurationModelCollectionBase(Type elementType)
            : base(elementType)
        {
        }

        protected NamedConfigurationModelCollectionBase(string typeCaption, Type elementType)
            : base(typeCaption, elementType)
        {
        }

        public NamedConfigurationModelBase FindDocumentWithName(string name)
        {
            // Each element is cast to NamedConfigurationModelBase, and the Name comparison is
            // ordinal and case-sensitive. If names repeat, the first one in list order wins.
            foreach (NamedConfigurationModelBase document in this)
            {
                if (document.Name.Equals(name))
                {
                    return document;
                }
            }
            return null;
        }

        public ConfigurationModelBase GetChild(string path, char separator)
        {
            // Example: "A/B" with '/' splits into ["A","B"]. The walk finds document "A" in this
            // collection, then reads its property "B".
            string[] pathElements = path.Split(separator);

            ConfigurationModelBase child = this;

            // for each path element:
            for (int i = 0; i < pathElements.Length; i++)
            {
                // A child that is neither a document nor a named collection is left unchanged for
                // this path segment.
                if (child is ConfigurationModelPropertyBase)
                { // if it is a document:
                    // search a child named "pathelement[i]"
                    string childName = pathElements[i];
                    ConfigurationModelPropertyBase document = child as ConfigurationModelPropertyBase;
                    if (!document.HasProperty(childName))
                    {
                        return null;
                    }
                    // A property value that is not a ConfigurationModelBase becomes null through
                    // the "as" cast, which ends the walk with null.
                    child = document[childName] as ConfigurationModelBase;
                }
                else if (child is NamedConfigurationModelCollectionBase)
                { // if it is a collection:
                    // search a child named "pathelement[i]"
                    child = (child as NamedConfigurationModelCollectionBase).FindDocumentWithName(pathElements[i]);
                }

                // if i-th child was not found: return null
                if (child == null) { return null; }
            }

            return child;
        }
    }
}
