/*
 * Static helpers for report code: finding the assembly component proxy for a document, trimming a
 * string into a valid identifier, and converting times between local and UTC while leaving
 * DateTime.MinValue unchanged. The private constructor means the class is never instantiated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using System.CodeDom.Compiler;

namespace LANSANIA.Server.Extension.Report
{
    public class CommonHelpers
    {
        private CommonHelpers()
        {
        }


        #region Public static Methods

        /// <summary>
        /// For runtime assemblies the path comes from the document's ApplicationInfo parent, and
        /// the method returns null when there is none. Any other assembly type uses an empty path,
        /// and the document's component details are then passed to the proxy lookup.
        /// </summary>
        public static AssemblyComponentProxy GetAssemblyComponentProxy(AssembliesProxy assembliesProxy, AssemblyType assemblyType, DocumentBase documentBase)
        {
            ApplicationInfo applicationInfo;
            string applicationPath = "";

            if (assemblyType == AssemblyType.Runtime)
            {
                applicationInfo = documentBase.GetParent(typeof(ApplicationInfo)) as ApplicationInfo;
                if (applicationInfo == null)
                {
                    return null;
                }

                applicationPath = applicationInfo.AssemblyPath;
            }


            ComponentType componentType = documentBase.GetComponentType();
            string assemblyName = documentBase.AssemblyName;
            string componentName = documentBase.ComponentName;
            string parentName = documentBase.ComponentParent;


            //Get AssemblyComponentProxy from the assemblies instance
            return assembliesProxy.GetAssemblyComponentProxy(assemblyType, applicationPath, assemblyName, componentType, componentName, parentName);
        }

        /// <summary> 
        /// Create as much as possible of the identifier, demanded length is left out to prevent cs code exception. 
        /// </summary> 
        /// <param name="identifier"></param> 
        /// <returns></returns> 
        public static string FilterIdentifier(string identifier)
        {
            StringBuilder tempIdentifier;

            StringBuilder filteredIdentifier = new StringBuilder();

            // Valid identifiers of at most 64 characters come back unchanged. Otherwise characters
            // are appended one at a time, and each one is dropped if the result is no longer valid
            // or grows past 64. For example, "1ab c" loses the leading '1' and the space and gives
            // "abc"; input with no usable characters gives an empty string.
            if (!CodeGenerator.IsValidLanguageIndependentIdentifier(identifier) || identifier.Length > 64)
            {
                tempIdentifier = new StringBuilder(identifier);

                for (int i = 0; i <= tempIdentifier.Length - 1; i++)
                {
                    filteredIdentifier.Append(tempIdentifier[i]);
                    if (!CodeGenerator.IsValidLanguageIndependentIdentifier(filteredIdentifier.ToString()) || filteredIdentifier.Length > 64)
                    {
                        filteredIdentifier.Remove(filteredIdentifier.Length - 1, 1);
                    }
                }
                return filteredIdentifier.ToString();
            }
            else
            {
                return identifier;
            }

        }


        /// <summary> 
        /// Converts supplied time to local depending on if the time is not minvalue 
        /// </summary> 
        /// <returns></returns> 
        public static DateTime ToLocalTime(DateTime dateTime)
        {
            // DateTime.MinValue is returned as it is, so it still equals MinValue afterwards
            // instead of being shifted by the time zone offset.
            if (dateTime != DateTime.MinValue)
            {
                return dateTime.ToLocalTime();
            }
            else
            {
                return dateTime;
            }
        }


        /// <summary> 
        /// Converts supplied local time to utc time, if time is not mindatetime 
        /// </summary> 
        /// <returns>UTC DAtetime</returns> 
        public static DateTime ToUniversalTime(DateTime dateTime)
        {
            // The same MinValue pass-through as ToLocalTime, applied in the UTC direction.
            if (dateTime != DateTime.MinValue)
            {
                return dateTime.ToUniversalTime();
            }
            else
            {
                return dateTime;
            }
        }
        #endregion

    }
}
