/*
 * Configuration model for a static transformation. It holds source and target application, entity,
 * document schema and sync-log names, plus the transformation XML, a ShadowFile string and a
 * code-language number. String setters pass values through Intern before storing them.
 * AssemblyProxy is marked ConfigExclude and stored as given. ShadowFile is the only member
 * carrying ConfigProperty, with Permanent set to false.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// A class that keeps the configuration information for
	/// a static transformation.
	/// </summary>
	[Serializable]
  	public class TransformationInfo : DocumentBase
 	{
		string sourceApplication;
		string sourceEntity;
		string sourceDocumentSchema;
		string sourceSyncLogName;

		string targetApplication;
		string targetEntity;
		string targetDocumentSchema;
		string targetSyncLogName;

		string transformationXml;
		string shadowFile;

		int codeLanguage;
		AssemblyProxy assemblyProxy;

		public TransformationInfo()
		{
			// Every string starts null rather than empty, and the code language starts at 0.
			// assemblyProxy stays null until something assigns it.
			sourceApplication		= null;
			sourceEntity			= null;
			sourceDocumentSchema	= null;
			sourceSyncLogName		= null;
			targetApplication		= null;
			targetEntity			= null;
			targetDocumentSchema	= null;
			targetSyncLogName		= null;
			transformationXml		= null;
			shadowFile              = null;
			codeLanguage			= 0;
		}
		/// <summary>
		/// The dynamic parameter assembly proxy reference
		/// </summary>
		[ConfigExclude]
		public AssemblyProxy AssemblyProxy
		{
			get
			{
				return assemblyProxy;
			}
			set
			{
				assemblyProxy = value;
			}
		}
		public string SourceApplication
		{
			get
			{
				return sourceApplication;
			}
			set
			{
				sourceApplication = Intern(value);
			}
		}
		public string SourceEntity
		{
			get
			{
				return sourceEntity;
			}
			set
			{
				sourceEntity = Intern(value);
			}
		}
		public string SourceDocumentSchema
		{
			get
			{
				return sourceDocumentSchema;
			}
			set
			{
				sourceDocumentSchema = Intern(value);
			}
		}
		public string SourceSyncLogName
		{
			get
			{
				return sourceSyncLogName;
			}
			set
			{
				sourceSyncLogName = Intern(value);
			}
		}
		public string TargetApplication
		{
			get
			{
				return targetApplication;
			}
			set
			{
				targetApplication = Intern(value);
			}
		}
		public string TargetEntity
		{
			get
			{
				return targetEntity;
			}
			set
			{
				targetEntity = Intern(value);
			}
		}
		public string TargetDocumentSchema
		{
			get
			{
				return targetDocumentSchema;
			}
			set
			{
				targetDocumentSchema = Intern(value);
			}
		}
		public string TargetSyncLogName
		{
			get
			{
				return targetSyncLogName;
			}
			set
			{
				targetSyncLogName = Intern(value);
			}
		}
		public string TransformationXml
		{
			get
			{
				return transformationXml;
			}
			set
			{
				transformationXml = Intern(value);
			}
		}
        /// <summary>
        /// Permanent = false is what sets this property apart in the configuration attributes. The
        /// value is still interned, like the other strings.
        /// </summary>
        [ConfigProperty(Permanent = false)]
        public string ShadowFile
        {
            get
            {
                return shadowFile;
            }
            set
            {
                shadowFile = Intern(value);
            }
        }
		public int CodeLanguage
		{
			get
			{
				return codeLanguage;
			}
			set
			{
				codeLanguage = value;
			}
		}
		/// <summary>
		/// Casts the base Clone result, so callers get a TransformationInfo without casting.
		/// </summary>
		public TransformationInfo Clone()
		{
			return (TransformationInfo)base.Clone();
		}
	}
}
