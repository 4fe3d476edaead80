/*
 * Manages composite reportlet info documents kept under the "CompositeReportletInfos" path of the
 * collaboration server, building on the shared method-info service base. Each interface operation
 * first resolves the target document or collection by name through the internal lookup helpers. It
 * then hands that document to the inherited add, update, reload, rename, delete or unload routine
 * and returns the Clone() of the result rather than the stored object. The merge overrides add the
 * two environment name fields to what the base merge handles. The IInfoServices members forward
 * log entries to the base logging methods, casting LogEntryType to LogLevel.
 */
using System;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Specialized;

using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Core;
using LANSANIA.Server.Services.Common;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services.Common;

using LANSANIA.Adapter;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Services
{
    /// <summary>
    /// This class provides mechanisms for manipulating composite reportlet infos.
    /// </summary>
    public class CompositeReportletInfoServices : MethodInfoServicesBase, ICompositeReportletInfoServices, IInfoServices
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="coreCollaborationServer">The context associated with composite reportlet info.</param>
        public CompositeReportletInfoServices(CoreCollaborationServer coreCollaborationServer)
            : base(coreCollaborationServer)
        {
        }

        /// <summary>
        /// Adds no checks of its own, so a new composite reportlet info is validated only by the
        /// base class; the update check below does the same.
        /// </summary>
        internal override void ValidateNewInfo(DocumentCollectionBase documentCollectionBase,
            DocumentBase newDocumentBase)
        {
            base.ValidateNewInfo(documentCollectionBase, newDocumentBase);
        }

        internal override void ValidateUpdateInfo(DocumentBase documentBase,
            DocumentBase updatedDocumentBase)
        {
            base.ValidateUpdateInfo(documentBase, updatedDocumentBase);
        }

        internal override void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            // The casts run before the base merge, so a document of the wrong type throws
            // InvalidCastException before anything in the target is changed.
            CompositeReportletInfo target = (CompositeReportletInfo)targetDocument;
            CompositeReportletInfo source = (CompositeReportletInfo)sourceDocument;

            base.MergeNewInfo(targetDocument, sourceDocument);

            // For a new info the environment names are copied unconditionally, with no HasChanged
            // flag or Changes entry, unlike MergeUpdateInfo.
            target.EnvironmentApplicationName = source.EnvironmentApplicationName;
            target.EnvironmentEntityName = source.EnvironmentEntityName;
        }

        internal override void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            CompositeReportletInfo target = (CompositeReportletInfo)targetDocument;
            CompositeReportletInfo source = (CompositeReportletInfo)sourceDocument;

            base.MergeUpdateInfo(targetDocument, sourceDocument);

            // Names are compared by string value, and only a difference marks the target changed;
            // equal values, including both null, leave HasChanged and Changes alone.
            if (target.EnvironmentApplicationName != source.EnvironmentApplicationName)
            {
                target.HasChanged = true;
                // The entry is added before the assignment so that Changes records the previous
                // value, for example "AppA" when it is replaced by "AppB".
                target.Changes.Add("EnvironmentApplicationName", target.EnvironmentApplicationName);
                target.EnvironmentApplicationName = source.EnvironmentApplicationName;
            }
            if (target.EnvironmentEntityName != source.EnvironmentEntityName)
            {
                target.HasChanged = true;
                target.Changes.Add("EnvironmentEntityName", target.EnvironmentEntityName);
                target.EnvironmentEntityName = source.EnvironmentEntityName;
            }
        }

        internal override bool Contains(params string[] parameters)
        {
            // Returns true only for exactly one parameter, the info name; any other count
            // short-circuits to false without a lookup.
            string path = @"CompositeReportletInfos/{0}";
            return (parameters.Length == 1) && Contains(
                String.Format(path, parameters));
        }

        internal CompositeReportletInfo GetCompositeReportletInfo(params string[] parameters)
        {
            // A single name "R1" gives the path "CompositeReportletInfos/R1"; unlike Contains, a
            // wrong parameter count throws ArgumentException instead of returning false.
            string path = "CompositeReportletInfos/{0}";
            if (parameters.Length == 1)
            {
                return (CompositeReportletInfo)GetInfo(
                    String.Format(path, parameters));
            }
            else
            {
                throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
            }
        }

        internal CompositeReportletInfos GetCompositeReportletInfos(params string[] parameters)
        {
            // The collection sits at a fixed path, so only an empty parameter list is accepted and
            // any argument throws ArgumentException.
            string path = "CompositeReportletInfos";
            if (parameters.Length == 0)
            {
                return (CompositeReportletInfos)GetInfo(
                    String.Format(path, parameters));
            }
            else
            {
                throw new ArgumentException("Component could not be found at '" + parameters + "'.", "path");
            }
        }

        internal override bool ValidateReturnValue(Type parameterType)
        {
            // Accepts a type only when it is AisDocument or derives from it; any other type, for
            // example string, gives false.
            if (!typeof(AisDocument).IsAssignableFrom(parameterType))
            {
                return false;
            }
            return true;
        }

        #region ICompositeReportletInfoServices.* implementation

        CompositeReportletInfo ICompositeReportletInfoServices.AddCompositeReportletInfo(
                CompositeReportletInfo newCompositeReportletInfo)
        {
            // The new info is added into the collection resolved by GetCompositeReportletInfos,
            // and the clone of AddInfo's result is returned.
            return (CompositeReportletInfo)AddInfo(GetCompositeReportletInfos(),
                newCompositeReportletInfo).Clone();
        }

        CompositeReportletInfo ICompositeReportletInfoServices.UpdateCompositeReportletInfo(string name, CompositeReportletInfo updatedCompositeReportletInfo)
        {
            return (CompositeReportletInfo)UpdateInfo(GetCompositeReportletInfo(name),
                updatedCompositeReportletInfo).Clone();
        }

        CompositeReportletInfo ICompositeReportletInfoServices.ReloadCompositeReportletInfo(string name)
        {
            return (CompositeReportletInfo)ReloadInfo(GetCompositeReportletInfo(name)).Clone();
        }

        CompositeReportletInfos ICompositeReportletInfoServices.ReloadCompositeReportletInfos()
        {
            return (CompositeReportletInfos)ReloadInfos(GetCompositeReportletInfos()).Clone();
        }

        CompositeReportletInfo ICompositeReportletInfoServices.RenameCompositeReportletInfo(
            string name, string newName)
        {
            return (CompositeReportletInfo)RenameInfo(GetCompositeReportletInfo(name), newName).Clone();
        }

        CompositeReportletInfos ICompositeReportletInfoServices.DeleteCompositeReportletInfo(
            string name)
        {
            // Deleting returns the cloned owning collection rather than the removed info.
            return (CompositeReportletInfos)DeleteInfo(GetCompositeReportletInfo(name)).Clone();
        }

        CompositeReportletInfo ICompositeReportletInfoServices.GetCompositeReportletInfo(string name)
        {
            return GetCompositeReportletInfo(name).Clone();
        }

        CompositeReportletInfos ICompositeReportletInfoServices.GetCompositeReportletInfos()
        {
            return GetCompositeReportletInfos().Clone();
        }

        CompositeReportletInfo ICompositeReportletInfoServices.UnloadCompositeReportletInfo(string name)
        {
            return (CompositeReportletInfo)UnloadInfo(GetCompositeReportletInfo(name)).Clone();
        }

        CompositeReportletInfos ICompositeReportletInfoServices.UnloadCompositeReportletInfos()
        {
            return (CompositeReportletInfos)UnloadInfos(GetCompositeReportletInfos()).Clone();
        }

        CompositeReportletBase ICompositeReportletInfoServices.GetCompositeReportletInstance(string name)
        {
            // Unlike the other members, this returns the object from GetInstance without cloning
            // it.
            return (CompositeReportletBase)GetInstance(GetCompositeReportletInfo(name));
        }

        #endregion

        #region IInfoServices.* implementation

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
        {
            // LogEntryType is cast straight to LogLevel, so the two enums' numeric values must
            // line up; the exception-first overloads below pass their arguments through unchanged.
            AppendLogEntry((LogLevel)logEntryType, message, path);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path,
            StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message,
            Exception exception, string path)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path);
        }

        void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message,
            Exception exception, string path, StringDictionary attributes)
        {
            AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
        {
            AppendLogEntry(exception, message, path);
        }

        void IInfoServices.AppendLogEntry(Exception exception, string message,
            string path, StringDictionary attributes)
        {
            AppendLogEntry(exception, message, path, attributes); 
        }

        #endregion
    }
}
