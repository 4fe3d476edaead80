using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Text;

namespace LANSANIA.Library.Naming
{
	using LANSANIA.Server.Definition.Models;

	using ComponentType = LANSANIA.Server.Definition.Services.ComponentType;

    /// <summary>Contains helper methods for the creation of valid and unique names.</summary>
    public class Identifier
    {
        private const int maxIdentifierLength = 64;

        #region Constructor
        private Identifier()
        {
        }
        #endregion

        #region API Methods
        /// <summary>Creates a valid and unique identifier for the provided model.</summary>
        /// <param name="documentCollection">Model used to obtain the element component type and unique the identifier.</param>
        /// <param name="displayName">The name to use as the base of the created identifier. The eliminates all invalid identifier characters.</param>
        /// <returns>Valid and unique identifier.</returns>
        /// <exception cref="ArgumentException">The element component type of the parameter <paramref name="documentCollection"/> is not supported.</exception>
        public static string CreateIdentifier(DocumentCollectionBase documentCollection, string displayName)
        {
            // Throws ArgumentException when the element component type has no default name.
            return CreateIdentifier(documentCollection, displayName, GetDefaultName(documentCollection.GetElementComponentType()));
        }

        /// <summary>Creates a valid and unique identifier for the provided model, with a specified default name.</summary>
        /// <param name="documentCollection">Model used to obtain the element component type and unique the identifier.</param>
        /// <param name="displayName">The name to use as the base of the created identifier. The eliminates all invalid identifier characters.</param>
        /// <param name="defaultName">The name to use when <paramref name="displayName"/> is not a valid identifier.</param>
        /// <returns>Valid and unique identifier.</returns>
        public static string CreateIdentifier(DocumentCollectionBase documentCollection, string displayName, string defaultName)
        {
            StringBuilder identifierBuilder = new StringBuilder();

            string startName;
            if (!CodeGenerator.IsValidLanguageIndependentIdentifier(displayName) || displayName.Length > maxIdentifierLength)
            {
                // This runs only when the whole name is invalid or too long; otherwise the name is
                // kept as given.
                for (int i = 0; i <= displayName.Length - 1; i++)
                {
                    identifierBuilder.Append(displayName[i]);
                    // Each character is kept only if the prefix stays a valid identifier within
                    // the length limit, so "1a b" yields "ab" and longer names stop growing at 64.
                    if (!CodeGenerator.IsValidLanguageIndependentIdentifier(identifierBuilder.ToString()) || identifierBuilder.Length > maxIdentifierLength)
                    {
                        identifierBuilder.Remove(identifierBuilder.Length - 1, 1);
                    }
                }
                startName = identifierBuilder.ToString();
            }
            else
            {
                startName = displayName;
            }

            return CreateName(documentCollection, defaultName, startName);
        }

        /// <summary>Checks if the specified display name already is used in the provided model.</summary>
        /// <param name="documentCollection">Model to look for the display name in.</param>
        /// <param name="displayName">The display name to look for in the provided model.</param>
        /// <returns>Whether the display name exists in the model or not. If the provided model is a null reference, false is returned.</returns>
        public static bool DisplayNameExists(DocumentCollectionBase documentCollection, string displayName)
        {
            // A null collection counts as having no display names rather than raising an error.
            if (null == documentCollection)
            {
                return false;
            }
            if (null != documentCollection.FindDocumentWithDisplayName(displayName))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Private Methods
        private static string GetDefaultName(ComponentType elementComponentType)
        {
            switch (elementComponentType)
            {
                case ComponentType.Application:
                    return "Application";

                case ComponentType.Association:
                    return "Association";

                case ComponentType.Correlation:
                    return "Correlation";

                case ComponentType.Entity:
                    return "Entity";   

                case ComponentType.Identity:
                    return "Identity";

                case ComponentType.Journal:
                    return "Journal";

                case ComponentType.Process:
                    return "Process";

                case ComponentType.Query:
                    return "Query";

                case ComponentType.Report:
                    return "Report";

                case ComponentType.Reportlet:
                    return "Reportlet";

                case ComponentType.Schedule:
                    return "Schedule";

                case ComponentType.Service:
                    return "Service";

                case ComponentType.Transformation:
                    return "Transformation";

                // Only the component types listed above have a default name.
                default:
                    throw new ArgumentException(string.Format("The component type '{0}' is not supported.", elementComponentType.ToString()));
            }
        }

        private static string CreateName(DocumentCollectionBase documentCollection, string defaultName, string startName)
        {
            string name;
            int number = 1;

            // An empty result from the filtering, such as a name made only of invalid characters,
            // falls back to the default name.
            if (string.IsNullOrEmpty(startName) || !CodeGenerator.IsValidLanguageIndependentIdentifier(startName))
            {
                startName = defaultName;
            }

            name = startName;
            // Suffixes count up from 1 until a free name appears, so with "Entity" and "Entity1"
            // taken the result is "Entity2". The suffix is appended without trimming and can push
            // the name past 64 characters.
            while (NameExists(documentCollection, name))
            {
                name = startName + number.ToString();
                number++;
            }

            return name;
        }

        private static bool NameExists(DocumentCollectionBase documentCollection, string name)
        {
            // A null collection is treated as having no names, so the start name is returned
            // unchanged.
            if (null == documentCollection)
            {
                return false;
            }
            if (null != documentCollection.FindDocumentWithName(name))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
