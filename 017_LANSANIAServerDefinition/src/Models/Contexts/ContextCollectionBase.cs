/*
 * Presents a DocumentCollectionBase as a remotable IContexts whose items are each document's
 * Context, with no filtering, so Count equals the raw document count. Add, Reload, Delete and
 * Unload hand the work to the collection's Service, cast to IInfoService. Reload, Delete and
 * Unload then return the collection's ContextCollection cast to IContexts. Add fills a new element
 * from a component proxy before passing it to AddInfo.
 */
using System;
using System.Collections.Specialized;

using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services.Common;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public abstract class ContextCollectionBase : MarshalByRefObject, IContexts, IComponentsManagement
	{
		private DocumentCollectionBase documentCollectionBase;
		protected ContextCollectionBase(DocumentCollectionBase documentCollectionBase)
		{
			this.documentCollectionBase = documentCollectionBase;
		}

		public virtual IContext Add(string name, string displayName, AssemblyComponentProxy assemblyComponentProxy, NameValueCollection additionalValues)
		{
			// A fresh element of the collection's own document type; every field is set on it
			// before the service sees it.
			DocumentBase documentBase = documentCollectionBase.CreateElementInstance();
			documentBase.Name = name;
			documentBase.DisplayName = displayName;
			// The additional values are applied before the component fields below are written.
			documentBase.Update(additionalValues);
			documentBase.ComponentName = assemblyComponentProxy.Name;
			documentBase.ComponentParent = assemblyComponentProxy.ComponentParent;
			documentBase.AssemblyName = assemblyComponentProxy.AssemblyName;
			// Only element types that declare an AssemblyPath property receive the proxy's
			// relative path; others skip it.
			if (documentBase.HasProperty("AssemblyPath"))
				documentBase["AssemblyPath"] = assemblyComponentProxy.AssemblyProxy.RelativePath;
			// The document returned by AddInfo replaces the local one, so the caller gets the
			// Context of the document the service returns.
			documentBase = (documentCollectionBase.Service as IInfoService).AddInfo(documentCollectionBase, documentBase);
			return documentBase.Context;
		}

		public virtual IContexts Reload()
		{
			(documentCollectionBase.Service as IInfoService).ReloadInfos(documentCollectionBase);
			// Gives null if the collection's ContextCollection is not an IContexts.
			return documentCollectionBase.ContextCollection as IContexts;
		}

		public virtual IContexts Delete()
		{
			(documentCollectionBase.Service as IInfoService).DeleteInfos(documentCollectionBase);
			return documentCollectionBase.ContextCollection as IContexts;
		}

		public virtual IContexts Unload()
		{
			(documentCollectionBase.Service as IInfoService).UnloadInfos(documentCollectionBase);
			return documentCollectionBase.ContextCollection as IContexts;
		}

		/// <summary>
		/// True when a document with this name exists and its Context is not null.
		/// </summary>
		public bool Contains(string name)
		{
			return (this[name] != null);
		}

		#region Index properties

		public int Count
		{
			// Counts every document, unlike the Reference-filtered Count in the Collections
			// namespace.
			get { return documentCollectionBase.Count; }
		}

		public IContext this[int index]
		{
			// The index goes straight to the document collection, so out-of-range handling is that
			// collection's.
			get { return documentCollectionBase[index].Context; }
		}

		public IContext this[string name]
		{
			get
			{
				// Null when no document has the name; otherwise the document's Context, which may
				// itself be null.
				DocumentBase documentBase = documentCollectionBase.FindDocumentWithName(name);
				if (documentBase != null)
					return documentBase.Context;
				return null;
			}
		}

		#endregion

		#region GetEnumerator

		public IContextEnumerator GetEnumerator()
		{
			return new ContextCollectionBaseEnumerator(documentCollectionBase);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region ContextCollectionBaseEnumerator class

		/// <summary>
		/// A thin wrapper in which MoveNext and Reset go straight to the inner enumerator; unlike
		/// CollectionBaseEnumerator, Reset reuses the inner enumerator instead of making a new one.
		/// </summary>
		public class ContextCollectionBaseEnumerator : MarshalByRefObject, IContextEnumerator
		{
			private Base.ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator configurationModelCollectionEnumerator;
			internal ContextCollectionBaseEnumerator(DocumentCollectionBase documentCollectionBase)
			{
				configurationModelCollectionEnumerator = new Base.ConfigurationModelCollectionBase.ConfigurationModelCollectionEnumerator(documentCollectionBase);
			}

			public void Reset()
			{
				configurationModelCollectionEnumerator.Reset();
			}

			public bool MoveNext()
			{
				return configurationModelCollectionEnumerator.MoveNext();
			}

			object System.Collections.IEnumerator.Current
			{
				get { return this.Current; }
			}

			public IContext Current
			{
				get 
				{ 
					// Gives the Context of the inner enumerator's current document.
					DocumentBase documentBase = configurationModelCollectionEnumerator.Current as DocumentBase;
					return documentBase.Context;
				}
			}

		}
		#endregion

		/// <summary>
		/// A null lifetime service keeps the remoted collection's lease from expiring.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Converts a default value to the CLR type for an AisType; for example, int32 with the
		/// string "42" gives 42 through Convert.ToInt32, and an unlisted type gives null.
		/// </summary>
		private object MapParameterToProperty(AisType aisType, object defaultValue)
		{
			switch (aisType)
			{
				// Object-typed values are kept as their string form.
				case AisType.@object:
					return Convert.ToString(defaultValue);
				case AisType.boolean:
					return Convert.ToBoolean(defaultValue);
				case AisType.uint8:
					return Convert.ToByte(defaultValue);
				case AisType.datetime:
					return Convert.ToDateTime(defaultValue);
				case AisType.decimal128:
					return Convert.ToDecimal(defaultValue);
				case AisType.number64:
					return Convert.ToDouble(defaultValue);
				case AisType.guid:
					// A Guid is passed through as is and a string is parsed by the Guid
					// constructor; any other type gives null.
					if (defaultValue.GetType() == typeof(Guid))
						return defaultValue;
					if (defaultValue.GetType() == typeof(string))
						return new Guid(Convert.ToString(defaultValue));
					return null;
				case AisType.int16:
					return Convert.ToInt16(defaultValue);
				case AisType.int32:
					return Convert.ToInt32(defaultValue);
				case AisType.int64:
					return Convert.ToInt64(defaultValue);
				case AisType.number:
					return Convert.ToSingle(defaultValue);
				case AisType.bin_hex:
					// Only an existing byte array is accepted; other values give null.
					if (defaultValue.GetType() == typeof(byte[]))
						return defaultValue;
					return null;
				default:
					return null;
			}
		}

	}
}
