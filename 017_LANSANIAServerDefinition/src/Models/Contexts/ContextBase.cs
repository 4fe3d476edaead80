/*
 * Abstract runtime view over a DocumentBase: properties read straight through to the wrapped
 * document, and operations forward to the document's Service. Each forwarded call casts that
 * service with as to the interface it needs, which is IInfoService, IInfoServices or
 * INotificationServices. Update, Reload, Rename and Unload return the document's Context rather
 * than this object, so callers should go on with the returned context. Log entries and
 * notifications are tagged with the document's Name path joined by dots. The class derives from
 * MarshalByRefObject and turns off lease expiry, so it can be used across application domains.
 */
namespace LANSANIA.Server.Definition.Models.Contexts
{
    using LANSANIA.Adapter.Data.Definition;
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Adapter.Integration.Runtime;
    using LANSANIA.Adapter.Integration.Runtime.Context;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Services.Common;
    using System;
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

    public abstract class ContextBase : MarshalByRefObject, IContext, IComponentManagement
    {
        /// <summary>
        /// Every member reads from or acts through this document, so it must be set for any member
        /// to work.
        /// </summary>
        protected DocumentBase documentBase;

        protected ContextBase(DocumentBase documentBase)
        {
            this.documentBase = documentBase;
        }

        #region IContextBase

        public string Name
        {
            get
            {
                return documentBase.Name;
            }
        }

        public string DisplayName
        {
            get
            {
                return documentBase.DisplayName;
            }
        }

        public string Description
        {
            get
            {
                return documentBase.Description;
            }
        }

        public string Category
        {
            get
            {
                return documentBase.Category;
            }
        }

        public bool HasChanged
        {
            get
            {
                return documentBase.HasChanged;
            }
        }

        public NameValueCollection Changes
        {
            get
            {
                return documentBase.Changes;
            }
        }

        public string ComponentName
        {
            get
            {
                return documentBase.ComponentName;
            }
        }

        public string ComponentParent
        {
            get
            {
                return documentBase.ComponentParent;
            }
        }

        public ComponentBase Component
        {
            get
            {
                // The as cast makes this null when Reference is unset or is not a ComponentBase.
                return documentBase.Reference as ComponentBase;
            }
        }

        public bool HasConfiguration
        {
            get
            {
                return documentBase.HasConfiguration;
            }
        }

        public bool IsConfigured
        {
            get
            {
                return documentBase.IsConfigured;
            }
        }

        public string Configuration
        {
            get
            {
                return documentBase.Configuration;
            }
        }

        public string TypeFullName
        {
            get
            {
                return documentBase.TypeFullName;
            }
        }

        public string AssemblyName
        {
            get
            {
                return documentBase.AssemblyName;
            }
        }

        public string AssemblyType
        {
            get
            {
                return documentBase.AssemblyType;
            }
        }

        public bool HasReference
        {
            get
            {
                return documentBase.HasReference;
            }
        }

        public bool IsReferencing
        {
            get
            {
                return documentBase.IsReferencing;
            }
        }

        public DateTime DateCreated
        {
            get
            {
                return documentBase.DateCreated;
            }
        }

        public DateTime DateModified
        {
            get
            {
                return documentBase.DateModified;
            }
        }

        public IContext Update(NameValueCollection updatedValues)
        {
            // Changes go onto a flat copy, so this method itself leaves the original untouched;
            // the service then gets the original and the changed copy together.
            DocumentBase updatedDocumentBase = (DocumentBase)documentBase.FlatClone();

            // Only keys naming a property of the document are applied, and all others are skipped
            // (see DocumentBase.Update).
            updatedDocumentBase.Update(updatedValues);

            (documentBase.Service as IInfoService).UpdateInfo(documentBase, updatedDocumentBase);

            // The returned Context is created on demand by DocumentBase, and can be null when no
            // context type matches the document type.
            return documentBase.Context;
        }

        public IContext Reload()
        {
            (documentBase.Service as IInfoService).ReloadInfo(documentBase);

            return documentBase.Context;
        }

        public IContext Rename(string newName)
        {
            (documentBase.Service as IInfoService).RenameInfo(documentBase, newName);

            return documentBase.Context;
        }

        public IContexts Delete()
        {
            // The service decides which collection it returns after the delete.
            DocumentCollectionBase documentCollection = (documentBase.Service as IInfoService).DeleteInfo(documentBase);
            
            // The as cast yields null if the ContextCollection object does not implement
            // IContexts.
            return documentCollection.ContextCollection as IContexts;
        }

        public IContext Unload()
        {
            (documentBase.Service as IInfoService).UnloadInfo(documentBase);

            return documentBase.Context;
        }

        public AssemblyComponentProxy GetAssemblyComponentProxy()
        {
            // Forwards to the info service, passing this context's document.
            return (documentBase.Service as IInfoService).GetAssemblyComponentProxy(documentBase);
        }

        public void AppendLogEntry(LogEntryType logEntryType, string message)
        {
            // Only these six single LogEntryType values are accepted. A combination of flags such
            // as Warning | Error fails every equality test and throws ArgumentException before the
            // service is called.
            if (logEntryType == LogEntryType.Information ||
                logEntryType == LogEntryType.Warning ||
                logEntryType == LogEntryType.Error ||
                logEntryType == LogEntryType.AuditFailure ||
                logEntryType == LogEntryType.AuditSuccess ||
                logEntryType == LogEntryType.FailureAudit)
            {
                (documentBase.Service as IInfoServices).AppendLogEntry(logEntryType, message, documentBase.GetPath(".", "Name"));
            }
            else
            {
                throw new ArgumentException("The parameter 'LogEntryType' contains an invalid value. Notice: No combination of values are allowed for logging.", "logEntryType");
            }
        }

        /// <summary>
        /// Same type check as the two-argument overload; the attributes are passed through
        /// unchanged.
        /// </summary>
        public void AppendLogEntry(LogEntryType logEntryType, string message, StringDictionary attributes)
        {
            if (logEntryType == LogEntryType.Information ||
                logEntryType == LogEntryType.Warning ||
                logEntryType == LogEntryType.Error ||
                logEntryType == LogEntryType.AuditFailure ||
                logEntryType == LogEntryType.AuditSuccess ||
                logEntryType == LogEntryType.FailureAudit)
            {
                (documentBase.Service as IInfoServices).AppendLogEntry(logEntryType, message, documentBase.GetPath(".", "Name"), attributes);
            }
            else
            {
                throw new ArgumentException("The parameter 'LogEntryType' contains an invalid value. Notice: No combination of values are allowed for logging.", "logEntryType");
            }
        }

        /// <summary>
        /// Same type check; the exception is passed to the log service together with the document
        /// path.
        /// </summary>
        public void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception)
        {
            if (logEntryType == LogEntryType.Information ||
                logEntryType == LogEntryType.Warning ||
                logEntryType == LogEntryType.Error ||
                logEntryType == LogEntryType.AuditFailure ||
                logEntryType == LogEntryType.AuditSuccess ||
                logEntryType == LogEntryType.FailureAudit)
            {
                (documentBase.Service as IInfoServices).AppendLogEntry(logEntryType, message, exception, documentBase.GetPath(".", "Name"));
            }
            else
            {
                throw new ArgumentException("The parameter 'LogEntryType' contains an invalid value. Notice: No combination of values are allowed for logging.", "logEntryType");
            }
        }

        /// <summary>
        /// Same type check as the other typed overloads, passing both the exception and the
        /// attributes.
        /// </summary>
        public void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, StringDictionary attributes)
        {
            if (logEntryType == LogEntryType.Information ||
                logEntryType == LogEntryType.Warning ||
                logEntryType == LogEntryType.Error ||
                logEntryType == LogEntryType.AuditFailure ||
                logEntryType == LogEntryType.AuditSuccess ||
                logEntryType == LogEntryType.FailureAudit)
            {
                (documentBase.Service as IInfoServices).AppendLogEntry(logEntryType, message, exception, documentBase.GetPath(".", "Name"), attributes);
            }
            else
            {
                throw new ArgumentException("The parameter 'LogEntryType' contains an invalid value. Notice: No combination of values are allowed for logging.", "logEntryType");
            }
        }

        /// <summary>
        /// These exception-first overloads take no LogEntryType, so no type check happens here.
        /// </summary>
        public void AppendLogEntry(Exception exception, string message)
        {
            (documentBase.Service as IInfoServices).AppendLogEntry(exception, message, documentBase.GetPath(".", "Name"));
        }
        
        public void AppendLogEntry(Exception exception, string message, StringDictionary attributes)
        {
            (documentBase.Service as IInfoServices).AppendLogEntry(exception, message, documentBase.GetPath(".", "Name"), attributes);
        }
        
        /// <summary>
        /// The recipient address comes from the nearest ApplicationInfo ancestor, or else from the
        /// nearest CollaborationInfo ancestor.
        /// </summary>
        public bool SendNotification(string subject, string body)
        {
            ApplicationInfo applicationInfo = (ApplicationInfo)documentBase.GetParent(typeof(ApplicationInfo));
            string email;

            if (applicationInfo != null)
            {
                email = applicationInfo.Email;
            }
            else
            {
                // This branch expects a CollaborationInfo ancestor whenever no ApplicationInfo
                // ancestor exists; a null result throws NullReferenceException when Email is read.
                CollaborationInfo collaborationInfo = (CollaborationInfo)documentBase.GetParent(typeof(CollaborationInfo));
                email = collaborationInfo.Email;
            }

            // The bool result comes from the notification service, and the document's dot path
            // goes with the message as its source.
            return (documentBase.Service as INotificationServices).SendNotification(email, subject, body, documentBase.GetPath(".", "Name"));
        }

        #endregion

        #region MarshalByRefObject

        /// <summary>
        /// Returning null gives this remoted object an unlimited lease, so it is not disconnected
        /// for lack of renewals.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Converts a value to the CLR type for an AisType: AisInt with "42" gives the int 42.
        /// Convert throws FormatException or OverflowException on malformed or out-of-range input.
        /// </summary>
        private object MapParameterToProperty(AisType aisType, object defaultValue)
        {
            switch (aisType)
            {
                case AisType.AisString:
                    {
                        return Convert.ToString(defaultValue);
                    }
                case AisType.AisBoolean:
                    {
                        return Convert.ToBoolean(defaultValue);
                    }
                case AisType.AisByte:
                    {
                        return Convert.ToByte(defaultValue);
                    }
                case AisType.AisDateTime:
                    {
                        return Convert.ToDateTime(defaultValue);
                    }
                case AisType.AisDecimal:
                    {
                        return Convert.ToDecimal(defaultValue);
                    }
                case AisType.AisFloat:
                    {
                        return Convert.ToDouble(defaultValue);
                    }
                case AisType.AisGuid:
                    {
                        // A Guid is passed through and a string is parsed, so any other type
                        // yields null; a null value throws here because GetType is called on it.
                        if (defaultValue.GetType() == typeof(Guid))
                        {
                            return defaultValue;
                        }
                        else if (defaultValue.GetType() == typeof(string))
                        {
                            return new Guid((string)defaultValue);
                        }
                        return null;
                    }
                case AisType.AisShort:
                    {
                        return Convert.ToInt16(defaultValue);
                    }
                case AisType.AisInt:
                    {
                        return Convert.ToInt32(defaultValue);
                    }
                case AisType.AisLong:
                    {
                        return Convert.ToInt64(defaultValue);
                    }
                case AisType.AisSingle:
                    {
                        return Convert.ToSingle(defaultValue);
                    }
                case AisType.AisBinary:
                    {
                        // Only a byte array passes through, and any other type, strings included,
                        // becomes null.
                        if (defaultValue.GetType() == typeof(byte[]))
                        {
                            return defaultValue;
                        }
                        return null;
                    }
                // AisType values not listed above map to null.
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
