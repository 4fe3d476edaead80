/*
 * Checks and parses slash-separated component paths that alternate a type segment and a name
 * segment, e.g. "ApplicationInfos/App1/EntityInfos/Cust". Both internal methods first call
 * Compare, which rebuilds the chain of type segments and accepts the path only if that chain
 * appears in validPaths. ValidateTargetComponentPath turns a rejection into an ArgumentException.
 * ParsePath instead returns ComponentType.None with null names, and otherwise returns the names
 * and the type of the deepest type segment.
 */
using System;
using System.Text;
using LANSANIA.Server.Services.Config;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Resources;

namespace LANSANIA.Server.Services.Config
{
    #region Validate target component path
    /// <summary>
    /// Helper class to determine type.
    /// </summary>
    internal class ValidatorTargetComponentPath
    {
        #region ctor
        /// <summary>
        /// Every member is static, so the private constructor keeps instances from being created.
        /// </summary>
        private ValidatorTargetComponentPath() { }
        #endregion ctor
        #region internal methods
        /// <summary>
        /// Validates a target component path.
        /// </summary>
        /// <param name="targetComponentPath">Path to validate.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the specified parameter is null.</exception>
        /// <exception cref="System.ArgumentException">Thrown when the supplied path is invalid.</exception>
        internal static void ValidateTargetComponentPath(string targetComponentPath)
        {
            //  Our paths (e.g. ApplicationInfos/EntityInfos/JournalInfos/) tells us
            //  exactly what is in each path--the element name is the same as the type name.
            //  Hence, each location in the path must be even-numbered names.

            const string nullParameter = "targetComponentPath";


            if (targetComponentPath == null)
                throw new ArgumentNullException(nullParameter);


            // Compare also rejects the empty string, which splits into one segment, an odd count.
            if (!Compare(targetComponentPath))
            {
                string errorMessage = AisRes.GetString("ArgumentException.TargetComponentPath");
                string exceptionMessage = string.Format(errorMessage, targetComponentPath);
                throw new ArgumentException(exceptionMessage);
            }
        }

        internal static ComponentType ParsePath(string targetComponentPath, out string[] names)
        {
            const string nullParameter = "targetComponentPath";


            if (targetComponentPath == null)
                throw new ArgumentNullException(nullParameter);


            names = null;
            // names is already null here, so a rejected path gives None with no names and no
            // exception.
            if (!Compare(targetComponentPath))
                return ComponentType.None;


            string[] tmpNames = targetComponentPath.Split('/');
            // Compare guarantees an even segment count, so the halving is exact: four segments
            // give two names.
            string[] componentNames = new string[tmpNames.Length / 2];                 // Number of names should be half of this depth

            // Odd indices hold the names, so the example path fills ["App1", "Cust"]. Name
            // segments are never checked for emptiness, so an empty name passes through.
            for (int i = 1; i < tmpNames.Length; i += 2)
            {
                componentNames[i / 2] = tmpNames[i];
            }

            // The second-to-last segment is the deepest type segment, so the example path maps to
            // Entity.
            string componentTypeStr = tmpNames[tmpNames.Length - 2];
            ComponentType componentType = ComponentType.None;
            switch (componentTypeStr)
            {
                case "ApplicationInfos":
                    componentType = ComponentType.Application;
                    break;

                case "IdentityInfos":
                    componentType = ComponentType.Identity;
                    break;

                case "EntityInfos":
                    componentType = ComponentType.Entity;
                    break;

                case "AssociationInfos":
                    componentType = ComponentType.Association;
                    break;

                case "JournalInfos":
                    componentType = ComponentType.Journal;
                    break;

                case "QueryInfos":
                    componentType = ComponentType.Query;
                    break;

                case "ServiceInfos":
                    componentType = ComponentType.Service;
                    break;

                case "ReportletInfos":
                    componentType = ComponentType.ReportletInfo;
                    break;

                case "ProcessInfos":
                    componentType = ComponentType.Process;
                    break;

                // Every last type segment in validPaths has a case, so this is reached only if
                // validPaths gains a type the switch lacks.
                default:
                    throw new ApplicationException("Internal Error");
            }

            // Every case sets a value other than None and the default throws, so names is set
            // whenever this line is reached.
            if (componentType != ComponentType.None)
                names = componentNames;

            return componentType;
        }
        #endregion internal methods
        #region private methods
        private static bool Compare(string targetComponentPath)
        {
            const string pathSeparator = "/";


            // Without this check, "ApplicationInfos/" would split into two segments and pass with
            // an empty name.
            if(targetComponentPath.EndsWith(pathSeparator))
                return false;

            //  Get locations
            string[] locations = targetComponentPath.Split('/');

            // An odd count means the deepest type has no name, as in
            // "ApplicationInfos/App1/EntityInfos".
            if (locations.Length % 2 != 0)
                return false;

            StringBuilder stb = new StringBuilder();

            //  Test path to see if it is even-numbered locations with no empty names
            for (int i = 0; i < locations.Length - 1; i += 2)
            {

                // Only type segments at even indices are checked. Each is appended with a trailing
                // slash, so the rebuilt chain has the same form as the validPaths entries.
                if (string.IsNullOrEmpty(locations[i]))
                    return false;

                stb.Append(locations[i]);
                stb.Append('/');
            }


            //  Convert path recomposed to string and compare it to valid names
            //  in validPaths array.
            string recomposedPath = stb.ToString();
            foreach (string validPath in validPaths)
            {
                // Equals is an ordinal, case-sensitive match, so "applicationinfos/" is rejected.
                if (validPath.Equals(recomposedPath))
                    return true;                                                                // Indicates path is valid
            }

            return false;                                                                       // Not a valid path  
        }




        #endregion private methods
        #region private vars
        /// <summary>
        /// Each entry is a chain of type segments only, ending in a slash. ProcessInfos is a root
        /// of its own, not nested under ApplicationInfos.
        /// </summary>
        private static string[] validPaths = new string[]
	    {
	        "ApplicationInfos/",    
	        "ApplicationInfos/IdentityInfos/",
	        "ApplicationInfos/EntityInfos/",
	        "ApplicationInfos/EntityInfos/AssociationInfos/",
	        "ApplicationInfos/EntityInfos/AssociationInfos/JournalInfos/",
	        "ApplicationInfos/EntityInfos/AssociationInfos/QueryInfos/",
	        "ApplicationInfos/EntityInfos/AssociationInfos/ServiceInfos/",
	        "ApplicationInfos/EntityInfos/JournalInfos/",
	        "ApplicationInfos/EntityInfos/QueryInfos/",
	        "ApplicationInfos/EntityInfos/ReportletInfos/",
	        "ApplicationInfos/EntityInfos/ServiceInfos/",
	        "ProcessInfos/"
	    };
        #endregion private vars

          

    }
    #endregion Validate target component path
}
