/*
 * Static helpers for the configuration snap-in. They check e-mail addresses and http URLs, reduce
 * free text to a code identifier, and pick a caption that is not yet used in a document
 * collection. They also look up the assembly component behind a document and convert times while
 * leaving DateTime.MinValue untouched. TransformationsModel chains FilterIdentifier and
 * CreateCaption: the first strips characters that cannot appear in an identifier, and the second
 * falls back to a default name and appends a counter until the name is free.
 */
using System;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Text;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using System.CodeDom.Compiler;
using LANSANIA.Server.Definition.Services;


namespace LANSANIA.MMC.SnapIn.Configuration.Misc
{
    /// <summary>
    /// Common helper methods.
    /// </summary>
    public class CommonHelpers
    {
        /// <summary>
        /// The private constructor leaves the static members as the only way to use the class.
        /// </summary>
        private CommonHelpers()
        {}

        /// <summary>
        /// Returns true only when System.Net.Mail.MailAddress accepts the string. Any exception
        /// from that constructor, including the ones thrown for null or empty input, yields false.
        /// The parsed address is not kept.
        /// </summary>
        public static bool Validate(string eMail)
        {
            try
            {
                MailAddress a = new MailAddress(eMail);
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Checks a URL against a regex
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool ValidateURL(string url) 
        {
            
            Regex re = new Regex(@"^(http://)([\w-])+[\w-]+(/[\w- ./?%&=]*)?",
                RegexOptions.CultureInvariant);
            MatchCollection matches = re.Matches(url.ToLower(), 0);

            // Any number of matches above zero counts as valid.
            if (matches.Count == 0) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a validity of the identifier
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public static string FilterIdentifier(string identifier) 
        {
            
            // A valid identifier of at most 64 characters is returned unchanged; any other input
            // is rebuilt one character at a time.
            if(!CodeGenerator.IsValidLanguageIndependentIdentifier(identifier) || identifier.Length > 64 ) 
            {
                StringBuilder oldIdentifier = new StringBuilder(identifier);
                StringBuilder newIdentifier = new StringBuilder();
                for(int i = 0; i <= oldIdentifier.Length-1; i++) 
                {   
                    // A character is kept only while the prefix built so far remains a valid
                    // identifier of at most 64 characters. For example, "1st Order" drops the '1'
                    // (an identifier cannot start with a digit), keeps "st", drops the space and
                    // returns "stOrder". Once 64 characters are kept, every later character is
                    // dropped.
                    newIdentifier.Append(oldIdentifier[i]);
                    if( !CodeGenerator.IsValidLanguageIndependentIdentifier(newIdentifier.ToString()) || newIdentifier.Length > 64 )
                    {
                      newIdentifier.Remove(newIdentifier.Length-1,1);
                    }
                }
                // The result can be empty when no character survives; CreateCaption then falls
                // back to its default caption.
                return newIdentifier.ToString();
            } 
            else 
            {
                return identifier;
            }
        }

        /// <summary>
        /// Computes the best caption for the next entities to create
        /// </summary>
        /// <param name="documentCollection"></param>
        /// <param name="defaultCaption"></param>
        /// <param name="startCaption"></param>
        /// <returns></returns>
        public static string CreateCaption(DocumentCollectionBase documentCollection, string defaultCaption, string startCaption) 
        {
            int countUpCaption = 1;
            string caption;
            // A null, empty or invalid start caption is replaced by defaultCaption, which is not
            // itself checked.
            if (startCaption == null || startCaption.Length == 0 || !CodeGenerator.IsValidLanguageIndependentIdentifier(startCaption)) {
                startCaption = defaultCaption;
            }
            caption = startCaption;
            // The counter starts at 1, so suffixed names begin with base1. With "Report" and
            // "Report1" already present, the loop tries "Report", then "Report1", and returns
            // "Report2". CaptionExists compares case-sensitively, so an existing "report" does not
            // block "Report".
            while (CaptionExists(documentCollection, caption)) {
                caption = startCaption + countUpCaption.ToString();
                countUpCaption++;
            }
            return caption;
        }

        /// <summary>
        /// Proofs if the caption exists already
        /// </summary>
        /// <param name="documentCollection"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        private static bool CaptionExists(DocumentCollectionBase documentCollection, string caption) {
            // Linear scan comparing against each document's Name; the first match ends the search.
            foreach (DocumentBase documentBase in documentCollection) {
                if (caption.Equals(documentBase.Name)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Proofs if the displayName exists already
        /// </summary>
        /// <param name="documentCollection"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        private static bool DisplayNameExists(DocumentCollectionBase documentCollection, string displayName) {
            // Same scan as CaptionExists, but against DisplayName.
            foreach (DocumentBase documentBase in documentCollection) {
                if (displayName.Equals(documentBase.DisplayName)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an AssemblyComponentProxy after calculating the assemblypath.
        /// </summary>
        /// <param name="assembliesProxy"></param>
        /// <param name="assemblyType"></param>
        /// <param name="documentBase"></param>
        /// <returns></returns>
        public static AssemblyComponentProxy GetAssemblyComponentInfo(AssembliesProxy assembliesProxy, AssemblyType assemblyType, DocumentBase documentBase) {
            string     assemblyPath     = "";
            // Only IntegrationFile assemblies take their path from the nearest ApplicationInfo
            // ancestor, and the method returns null when there is none. Every other assembly type
            // passes an empty path.
            if (assemblyType == AssemblyType.IntegrationFile) {
                ApplicationInfo applicationInfo = documentBase.GetParent(typeof(ApplicationInfo)) as ApplicationInfo;
                if (applicationInfo == null) return null;
                assemblyPath     = applicationInfo.AssemblyPath;
            }
		
            ComponentType  componentType    = documentBase.GetComponentType();
            string         assemblyName     = documentBase.AssemblyName;
            string         componentName    = documentBase.ComponentName;
            string			componentParent	=	documentBase.ComponentParent;

            // The proxy does the actual lookup from assembly type, path, assembly name, component
            // type, component name and component parent.
            AssemblyComponentProxy assemblyComponentProxy = assembliesProxy.GetAssemblyComponentProxy(assemblyType, assemblyPath, assemblyName, componentType, componentName,componentParent);
            return assemblyComponentProxy;
        }


        ///<summary>Retrun DateTime in LocalTime</summary>
        public static DateTime ToLocalTime(DateTime dateTime)
        {
            // DateTime.MinValue stands for "no value" and is returned as is, so callers can still
            // compare the result against MinValue after the conversion.
            if (dateTime != DateTime.MinValue)
            {
                return dateTime.ToLocalTime();
            }
            else
            {
                return dateTime;
            }
        }

        ///<summary>Returns DateTime in GMT</summary>
        public static DateTime ToUniversalTime(DateTime dateTime)
        {
            // Same MinValue rule as ToLocalTime, applied to the conversion to UTC.
            if (dateTime != DateTime.MinValue)
            {
                return dateTime.ToUniversalTime();
            }
            else
            {
                return dateTime;
            }
        }
    }
}
