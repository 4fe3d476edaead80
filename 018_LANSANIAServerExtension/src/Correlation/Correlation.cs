/*
 * Correlation keeps source-to-target value mappings on top of a store implementation that is
 * picked lazily from the context's correlation type, either table-based or expression-based. Every
 * value-taking operation first checks its values against the configured source and target types
 * and identity providers. Most inverted operations also require the correlation to be
 * bidirectional before they hand off to that implementation. When a side's type is not exactly
 * Identity, values written through the add and update calls are also recorded in a per-side manual
 * value table in the configured correlation store, which is created on first use and cached. The
 * RelationData members map relations onto these same calls, and the IConfiguration members hold
 * the store name and pick the property page.
 */
namespace LANSANIA.Server.Extension.Correlation
{
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime;
	using LANSANIA.Adapter.Integration.UI;
	using LANSANIA.Server.Extension.Correlation.UI.ExpressionBased;
	using LANSANIA.Server.Extension.Correlation.UI.TableBased;
	using System;
	using System.Collections;
	using System.Collections.Specialized;

	[Component("Correlation")]
	public class Correlation : CorrelationBase, IConfiguration
	{
		/// <summary>
		/// The store name starts as "Default". The store, both manual tables and the implementation
		/// start null and are filled in on demand by GetDataStore, the Get...ManualValueTable
		/// methods and the Implementation property.
		/// </summary>
		public				Correlation(CollaborationBase collaborationBase) : base(collaborationBase)
		{
			correlationConfig					= new CorrelationConfig();
			correlationConfig.CorrelationStoreName	= "Default";
			correlationStore					= null;
			sourceManualValueTable				= null;
			targetManualValueTable				= null;
			implementation						= null;
		}


		#region CorrelationBase Members

		public override void	Add(object sourceValue, object targetValue)
		{
			AddImp(sourceValue, targetValue, false);
		}

		/// <summary>
		/// Validation and the store call run before the manual-table record, so an invalid value
		/// throws without touching the store. Only the target value is recorded in a manual table
		/// here.
		/// </summary>
		public override void	Update(object sourceValue, object targetValue)
		{
			CheckValues(sourceValue, targetValue);
			Implementation.Update(sourceValue, targetValue);
			AddTargetManualValue(targetValue);
		}

		public override void			Delete(object sourceValue)
		{
			DeleteImp(sourceValue, false);
		}

		public override bool			Exist(object sourceValue)
		{
			return ExistsImp(sourceValue, false);
		}

		public override object			Get(object sourceValue)
		{
			return GetImp(sourceValue, false);
		}

		public override IteratorBaseCorrelation		GetCorrelationIterator()
		{
			return Implementation.GetCorrelationIterator();
		}

		/// <summary>
		/// A null start value skips validation and goes straight to the implementation; any other
		/// value must pass the source checks.
		/// </summary>
		public override IteratorBaseCorrelation		GetCorrelationIterator(object startValue, int maxNumberOfCorrelations)
		{
			if (startValue != null)
			{
				CheckSourceValue(startValue);
			}

			return Implementation.GetCorrelationIterator(startValue, maxNumberOfCorrelations);
		}


		/// <summary>
		/// Inverted calls take the target first. AddImp receives the arguments in source, target
		/// order with the inverted flag set, so the bidirectional check is made there.
		/// </summary>
		public override void	AddInverted(object targetValue, object sourceValue)
		{
			AddImp(sourceValue, targetValue, true);
		}

		/// <summary>
		/// The value checks run before the bidirectional test, so an invalid value raises a value
		/// error even on a one-way correlation. Only the source value is recorded afterwards.
		/// </summary>
		public override void	UpdateInverted(object targetValue, object sourceValue)
		{
			CheckValues(sourceValue, targetValue);
			CheckBidirectional();

			Implementation.UpdateInverted(targetValue, sourceValue);
			AddSourceManualValue(sourceValue);
		}

		public override void			DeleteInverted(object targetValue)
		{
			DeleteImp(targetValue, true);
		}

		public override bool			ExistInverted(object targetValue)
		{
			return ExistsImp(targetValue, true);
		}

		public override object			GetInverted(object targetValue)
		{
			return GetImp(targetValue, true);
		}

		/// <summary>
		/// Gets the iterator that iterates inverted over the entire correlation table.
		/// </summary>
		/// <returns>iterator</returns>
		public override IteratorBaseCorrelation	GetCorrelationIteratorInverted()
		{
			CheckBidirectional();

			return Implementation.GetCorrelationIteratorInverted();
		}

		/// <summary>
		/// The bidirectional check comes first here. After it, a null start value is passed through
		/// unchecked, as in the forward overload.
		/// </summary>
		public override IteratorBaseCorrelation	GetCorrelationIteratorInverted(object startValue, int maxNumberOfCorrelations)
		{
			CheckBidirectional();

			if (startValue != null)
			{
				CheckTargetValue(startValue);
			}

			return Implementation.GetCorrelationIteratorInverted(startValue, maxNumberOfCorrelations);
		}


		/// <summary>
		/// The relation's identities are used as the source and target values, so they go through
		/// the same type and provider checks as Add.
		/// </summary>
		public override void		Add(RelationData relationData)
		{
			AddImp(relationData.SourceIdentity, relationData.TargetIdentity, false);
		}


		/// <summary>
		/// Both the original pair and the updated pair must pass the value checks before the
		/// implementation replaces the one with the other.
		/// </summary>
		public override void		Update(RelationData originalRelationData, RelationData updatedRelationData)
		{
			CheckValues(originalRelationData.SourceIdentity, originalRelationData.TargetIdentity);
			CheckValues(updatedRelationData.SourceIdentity, updatedRelationData.TargetIdentity);

			Implementation.Update(originalRelationData.SourceIdentity, originalRelationData.TargetIdentity, updatedRelationData.SourceIdentity, updatedRelationData.TargetIdentity);

			AddTargetManualValue(updatedRelationData.SourceIdentity);
			AddTargetManualValue(updatedRelationData.TargetIdentity);
		}


		/// <summary>
		/// Only the source identity is used; the relation's target identity plays no part in the
		/// delete.
		/// </summary>
		public override	void			Delete(RelationData	relationData)
		{
			DeleteImp(relationData.SourceIdentity, false);
		}


		/// <summary>
		/// This is true only when the source has at least one relation and the first relation
		/// returned has an equal target; later relations are not compared. For example, if the
		/// iterator yields S to T1 and then S to T2, asking for (S, T2) gives false.
		/// </summary>
		public override bool			Exists(RelationData	relationData)
		{
			RelationData[] relationDatas = GetRelationsWithSource(relationData.SourceIdentity);

			return (	relationDatas != null
					&&	relationDatas.Length > 0
					&&	relationDatas[0].TargetIdentity.Equals(relationData.TargetIdentity));
		}


		/// <summary>
		/// Returns null when the implementation gives no iterator; otherwise it wraps the iterator
		/// as a forward relation iterator.
		/// </summary>
		public override RelationIteratorBase	GetAllRelations()
		{
			IteratorBaseCorrelation	iterator	= GetCorrelationIterator();
			if (iterator == null)
			{
				return null;
			}
			return new RelationIteratorBaseWrapper(iterator, false);
		}


		/// <summary>
		/// Only a null classifier is accepted, and it means all relations. Any other value throws
		/// ArgumentException, in line with the empty array from GetAllClassifers.
		/// </summary>
		public override RelationIteratorBase	GetRelationsForClassifier(string classifier)
		{
			if (classifier == null)
			{
				return	GetAllRelations();
			}
			else
			{
				throw new ArgumentException(string.Format(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.ClassifierNotSupported"), Name), "classifier");
			}
		}


		public override string[]		GetAllClassifers()
		{
			return new string[0];
		}


		/// <summary>
		/// Drains an equality iterator on the source value into an array. It returns null when no
		/// iterator is available and an empty array when the iterator yields nothing.
		/// </summary>
		public override RelationData[]	GetRelationsWithSource(Identity	sourceIdentity)
		{
			RelationData[]	relationDatas	= null;
			IteratorBaseCorrelation relationIterator = GetCorrelationIteratorImp(sourceIdentity, false);
			if (relationIterator == null)
			{
				return null;
			}
			RelationIteratorBase	iterator = new RelationIteratorBaseWrapper(relationIterator, false);

			ArrayList	datas	= new ArrayList();
			while (iterator.Read())
			{
				datas.Add(iterator.RelationData);
			}

			relationDatas	= (RelationData[])datas.ToArray(typeof(RelationData));
			return relationDatas;
		}


		/// <summary>
		/// A non-null classifier throws before any lookup. Otherwise this projects the target
		/// identities of GetRelationsWithSource in the same order and passes a null result on
		/// unchanged.
		/// </summary>
		public override Identity[]		GetRelatedTargetsWithSourceByClassifier(Identity sourceIdentity, string classifier)
		{
			if (classifier != null)
			{
				throw new ArgumentException(string.Format(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.ClassifierNotSupported"), Name), "classifier");
			}

			RelationData[]	relationDatas = GetRelationsWithSource(sourceIdentity);
			if (relationDatas == null)
			{
				return null;
			}

			Identity[]		identities = new Identity[relationDatas.Length];
			for(int i=0; i<relationDatas.Length; i++)
			{
				identities[i] = relationDatas[i].TargetIdentity;
			}

			return identities;
		}


		/// <summary>
		/// Uses the same checked single-value lookup as Exist, whereas ExistsOneRelationTarget
		/// counts the relations returned for a target.
		/// </summary>
		public override bool			ExistsOneRelationSource(Identity sourceIdentity)
		{
			return ExistsImp(sourceIdentity, false);
		}


		public override RelationData[]		GetRelationsWithTarget(Identity targetIdentity)
		{
			RelationData[]	relationDatas	= null;
			IteratorBaseCorrelation relationIterator = GetCorrelationIteratorImp(targetIdentity, true);
			if (relationIterator == null)
			{
				return null;
			}
			RelationIteratorBase	iterator		= new RelationIteratorBaseWrapper(relationIterator, true);

			ArrayList	datas	= new ArrayList();
			while (iterator.Read())
			{
				datas.Add(iterator.RelationData);
			}

			relationDatas = (RelationData[])datas.ToArray(typeof(RelationData));
			return relationDatas;
		}


		public override Identity[]		GetRelatedSourcesWithTargetByClassifier(Identity targetIdentity, string classifier)
		{
			if (classifier != null)
			{
				throw new ArgumentException(string.Format(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.ClassifierNotSupported"), Name), "classifier");
			}

			RelationData[]	relationDatas	= GetRelationsWithTarget(targetIdentity);
			// GetRelationsWithTarget can return null, and null is then returned here too.
			if (relationDatas == null)
			{
				return null;
			}
			Identity[]		identities		= new Identity[relationDatas.Length];
			for (int i=0; i<relationDatas.Length; i++)
			{
				identities[i] = relationDatas[i].SourceIdentity;
			}

			return identities;
		}


		/// <summary>
		/// True when at least one relation has this target; a null result from
		/// GetRelationsWithTarget counts as none.
		/// </summary>
		public override bool			ExistsOneRelationTarget(Identity targetIdentity)
		{
			RelationData[]	relationDatas	= GetRelationsWithTarget(targetIdentity);
			return (	relationDatas != null
					&&	relationDatas.Length > 0);
		}

		#endregion //CorrelationBase Members


		#region Private methods

		/// <summary>
		/// Both branches check the values and record manual values in the same way. The inverted
		/// branch adds the bidirectional check and calls AddInverted with the target first.
		/// </summary>
		private void			AddImp(object sourceValue, object targetValue, bool isInverted)
		{
			if (!isInverted)
			{
				CheckValues(sourceValue, targetValue);
				Implementation.Add(sourceValue, targetValue);
				AddSourceManualValue(sourceValue);
				AddTargetManualValue(targetValue);
			}
			else
			{
				CheckValues(sourceValue, targetValue);
				CheckBidirectional();
				Implementation.AddInverted(targetValue, sourceValue);
				AddSourceManualValue(sourceValue);
				AddTargetManualValue(targetValue);
			}
		}

		/// <summary>
		/// A forward delete checks the value as a source. An inverted delete checks it as a target
		/// and then requires bidirectionality.
		/// </summary>
		private void			DeleteImp(object value, bool isInverted)
		{
			if (!isInverted)
			{
				CheckSourceValue(value);
				Implementation.Delete(value);
			}
			else
			{
				CheckTargetValue(value);
				CheckBidirectional();
				Implementation.DeleteInverted(value);
			}
		}

		private bool			ExistsImp(object value, bool isInverted)
		{
			if (!isInverted)
			{
				CheckSourceValue(value);
				return Implementation.Exist(value);
			}
			else
			{
				CheckTargetValue(value);
				CheckBidirectional();
				return Implementation.ExistInverted(value);
			}
		}

		/// <summary>
		/// Uses the same check order as DeleteImp and ExistsImp: the value check comes first, then
		/// the bidirectional test on the inverted path.
		/// </summary>
		private object			GetImp(object value, bool isInverted)
		{
			if (!isInverted)
			{
				CheckSourceValue(value);
				return Implementation.Get(value);
			}
			else
			{
				CheckTargetValue(value);
				CheckBidirectional();
				return Implementation.GetInverted(value);
			}
		}

		/// <summary>
		/// Builds an iterator over the pairs whose source equals the value, or whose target equals
		/// it when inverted.
		/// </summary>
		private IteratorBaseCorrelation	GetCorrelationIteratorImp(object value, bool isInverted)
		{
			if (!isInverted)
			{
				CheckSourceValue(value);
				return Implementation.GetCorrelationIteratorEquals(value);
			}
			else
			{
				CheckTargetValue(value);
				return Implementation.GetCorrelationIteratorEqualsInverted(value);
			}
		}

		/// <summary>
		/// Resolves the data store first, so a missing configuration or a failed store lookup
		/// throws before the implementation's OnCreate runs.
		/// </summary>
		public override void	OnCreateComponent()
		{
			GetDataStore();
			Implementation.OnCreate();
		}

		/// <summary>
		/// The implementation is removed first, then each manual side's table is dropped from the
		/// store. The cached references are cleared afterwards so later calls rebuild them.
		/// </summary>
		public override void	OnRemoveComponent()
		{
			Implementation.OnRemove();
			if (IsSourceManual)
			{
				GetDataStore().RemoveManualValueTable(Name, SourceManualValueTableName);
			}
			if (IsTargetManual)
			{
				GetDataStore().RemoveManualValueTable(Name, TargetManualValueTableName);
			}
			correlationStore	= null;
			sourceManualValueTable	= null;
			targetManualValueTable	= null;
		}

		/// <summary>
		/// A "Name" entry in the change set holds the previous name. The implementation and any
		/// manual value tables are renamed from it to the current Name, and the table names
		/// themselves stay the same.
		/// </summary>
		protected override void	OnContextChanged(NameValueCollection	changes)
		{
			string	oldName = changes["Name"];
			if (oldName != null)
			{
				Implementation.OnRename(oldName, Name);
				if (IsSourceManual)
				{
					GetDataStore().RenameManualValueTable(oldName, SourceManualValueTableName,	Name, SourceManualValueTableName);
				}
				if (IsTargetManual)
				{
					GetDataStore().RenameManualValueTable(oldName, TargetManualValueTableName,	Name, TargetManualValueTableName);
				}
			}
		}

		/// <summary>
		/// Only the cached store is disposed and cleared; the implementation and the manual tables
		/// keep their references.
		/// </summary>
		public override void	Dispose()
		{
			if (correlationStore != null)
			{
				((ComponentBase)correlationStore).Dispose();
				correlationStore	= null;
			}
		}
		#endregion //Private methods


		#region IConfiguration Members

		public object		GetConfiguration()
		{
			return correlationConfig;
		}

		/// <summary>
		/// A null argument throws. Otherwise the result is false, rather than an exception, for a
		/// non-CorrelationConfig object, a null store name, a name different from the current one,
		/// or a name the parent context fails to resolve.
		/// </summary>
		public bool			ValidateConfiguration(object	configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			try
			{
				CorrelationConfig	config = (CorrelationConfig)configuration;
				if (config.CorrelationStoreName == null)
				{
					return false;
				}

				//If configApply is called then this name cannot be changed
				if (!correlationConfig.CorrelationStoreName.Equals(config.CorrelationStoreName))
				{
					return false;
				}

				CorrelationStoreBase dataStore = Parent.Context.CorrelationStores[config.CorrelationStoreName];
				if (dataStore == null)
				{
					return false;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The object is cast and stored with no further checks, so a wrong type throws
		/// InvalidCastException, and a differing store name is accepted here.
		/// </summary>
		public void			ApplyConfiguration(object configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			correlationConfig = (CorrelationConfig)configuration;
		}

		/// <summary>
		/// One page is returned, and its type follows the context's correlation type:
		/// expression-based gets the expression page, and every other type gets the table-based
		/// page.
		/// </summary>
		public PropertyPageDescription[]	GetPropertyPageDescriptions()
		{
			PropertyPageDescription[]	propertyPageDescriptions = new PropertyPageDescription[1];
			PropertyPageDescription		propertyPageDescription;
			string						title = LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.PropertyPageMapping.Title");

			if (CorrelationType.ExpressionBased.Equals(Context.CorrelationType))
			{
				propertyPageDescription = new PropertyPageDescription(title, typeof(ExpressionBasedCorrelationPropertyPage));
			}
			else
			{
				propertyPageDescription = new PropertyPageDescription(title, typeof(LANSANIA.Server.Extension.Correlation.UI.TableBased.CorrelationPropertyPage));
			}

			propertyPageDescriptions[0] = propertyPageDescription;

			return propertyPageDescriptions;
		}
		#endregion


		#region Public methods

		/// <summary>
		/// Passes the prefixes and the operator straight to the implementation with no value
		/// checks; the inverted form below also requires bidirectionality.
		/// </summary>
		public IteratorBaseCorrelation	GetCorrelationIteratorFiltered(string sourcePrefix, string targetPrefix, string logicalOperator)
		{
			return Implementation.GetCorrelationIteratorFiltered(sourcePrefix, targetPrefix, logicalOperator);
		}

		public IteratorBaseCorrelation	GetCorrelationIteratorFilteredInverted(string targetPrefix, string sourcePrefix, string logicalOperator)
		{
			CheckBidirectional();

			return Implementation.GetCorrelationIteratorFilteredInverted(targetPrefix, sourcePrefix, logicalOperator);
		}

		/// <summary>
		/// A side is manual whenever its type is anything other than exactly Identity, and values
		/// on a manual side are tracked in a manual value table.
		/// </summary>
		public bool				IsSourceManual
		{
			get
			{
				return !(typeof(Identity).Equals(SourceType));
			}
		}

		/// <summary>
		/// A fixed table name, or null for a non-manual side. It is paired with Name to address the
		/// table in the store.
		/// </summary>
		public string			SourceManualValueTableName
		{
			get
			{
				if (!IsSourceManual)
				{
					return null;
				}
				return "Source";
			}
		}

		public bool				IsTargetManual
		{
			get
			{
				return !(typeof(Identity).Equals(TargetType));
			}
		}

		public string			TargetManualValueTableName
		{
			get
			{
				if (!IsTargetManual)
				{
					return null;
				}
				return "Target";
			}
		}


		/// <summary>
		/// Builds the table lazily and caches it. On failure the cache stays null, so the next call
		/// tries again, and the cause is wrapped in an ApplicationException.
		/// </summary>
		public CorrelationManualValueTable	GetSourceManualValueTable()
		{
			if (!IsSourceManual)
			{
				return null;
			}

			if (sourceManualValueTable != null)
			{
				return sourceManualValueTable;
			}

			try
			{
				sourceManualValueTable = new CorrelationManualValueTable(Name, SourceManualValueTableName, SourceType, GetDataStore());
			}
			catch (Exception e)
			{
				sourceManualValueTable = null;
				string msg = string.Format(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.ManualTable.InitSourceDataStoreError"), Name);
				throw new ApplicationException(msg, e);
			}
			return sourceManualValueTable;
		}



		/// <summary>
		/// Target-side mirror of GetSourceManualValueTable, using TargetType and the "Target" table
		/// name.
		/// </summary>
		public CorrelationManualValueTable	GetTargetManualValueTable()
		{
			if (!IsTargetManual)
			{
				return null;
			}

			if (targetManualValueTable != null)
			{
				return targetManualValueTable;
			}

			try
			{
				targetManualValueTable = new CorrelationManualValueTable(Name, TargetManualValueTableName, TargetType, GetDataStore());
			}
			catch (Exception e)
			{
				targetManualValueTable = null;
				string msg = string.Format(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.ManualTable.InitTargetDataStoreError"), Name);
				throw new ApplicationException(msg, e);
			}
			return targetManualValueTable;
		}
		#endregion //Public methods


		#region Private methods
		/// <summary>
		/// A null value always fails. The runtime type must equal the required type exactly, so a
		/// subclass is rejected, and an Identity must also come from the required provider. For
		/// example, with a SourceType of String, passing the Int32 5 throws the invalid-value
		/// message naming both types.
		/// </summary>
		private void			CheckValue(object value, Type requiredType, IIdentityProvider requiredIdentityProvider)
		{
			if (value == null)
			{
				throw new CorrelationException(Name, LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.NullValuesBotCorrelatable"));
			}
			if (!value.GetType().Equals(requiredType))
			{
				string msg = LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.InvalidValueProvided");
				msg = string.Format(msg, requiredType, value.GetType());
				throw new CorrelationException(Name, msg);
			}
			Identity	identity = value as Identity;
			if (null != identity)
			{
				if ( !identity.Provider.Equals(requiredIdentityProvider))
				{
					string msg = LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.InvalidIdentityProvided");
					msg = string.Format(msg, requiredIdentityProvider, identity.Provider);
					throw new CorrelationException(Name, msg);
				}
			}
		}

		private	void			CheckSourceValue(object sourceValue)
		{
			CheckValue(sourceValue, SourceType, SourceIdentityProvider);
		}

		private void			CheckTargetValue(object targetValue)
		{
			CheckValue(targetValue, TargetType, TargetIdentityProvider);
		}

		/// <summary>
		/// The source is checked before the target, so when both are bad the source error is the
		/// one thrown.
		/// </summary>
		private	void			CheckValues(object sourceValue, object targetValue)
		{
			CheckSourceValue(sourceValue);
			CheckTargetValue(targetValue);
		}

		private void			CheckBidirectional()
		{
			if (Bidirectional == false)
			{
				string	msg = LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.NotBidirectional");
				msg = string.Format(msg, Name);
				throw new CorrelationException(Name, msg);
			}
		}

		#endregion //Private methods


		#region Private properties

		/// <summary>
		/// Created on first access from Context.CorrelationType and cached for the life of this
		/// object, so a later change of type is not picked up.
		/// </summary>
		private CorrelationImplementationBase Implementation
		{
			get
			{
				if (implementation == null)
				{
					switch(Context.CorrelationType)
					{
						case CorrelationType.TableBased:
							implementation = new TableBasedCorrelationImplementation(this);
							break;

						case CorrelationType.ExpressionBased:
							implementation = new ExpressionBasedCorrelationImplementation(this);
							break;
					}
				}

				return implementation;
			}
		}


		/// <summary>
		/// Looks the store up once by the configured name and caches it; a null configuration
		/// throws an ApplicationException naming this correlation.
		/// </summary>
		private CorrelationStoreBase	GetDataStore()
		{
			if (correlationStore == null)
			{
				if (correlationConfig == null)
				{
					string msg	= LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.TableMissingConfiguration");
					msg = string.Format(msg, Name);
					throw new ApplicationException(msg);
				}
				correlationStore = GetDataStore(correlationConfig.CorrelationStoreName);
			}
			return correlationStore;
		}

		/// <summary>
		/// Any exception from the lookup is wrapped in an ApplicationException that names the store
		/// and this correlation. A null result from the indexer is returned as it is.
		/// </summary>
		private CorrelationStoreBase	GetDataStore(string storeName)
		{
			CorrelationStoreBase	dataStore;

			try
			{
				dataStore = Parent.Context.CorrelationStores[storeName];
			}
			catch(Exception e)
			{
				dataStore			= null;
				string msg			= LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("Correlation.GetDataStoreError");
				msg = string.Format(msg, storeName, Name);
				throw new ApplicationException(msg, e);
			}

			return dataStore;
		}


		/// <summary>
		/// Adds the value, together with its Convert.ToString form, only if it is not already
		/// present, so a repeated add leaves the table unchanged. Any failure, including failure to
		/// create the table, is swallowed so the calling operation still completes.
		/// </summary>
		private void				AddSourceManualValue(object sourceValue)
		{
			if (IsSourceManual)
			{
				try
				{
					CorrelationManualValueTable manualValueTable = GetSourceManualValueTable();
					if (!manualValueTable.Exists(sourceValue))
					{
						manualValueTable.Add(sourceValue, Convert.ToString(sourceValue));
					}
				}
				catch
				{
					// don't stop runtime because of this problem.
				}
			}
		}


		/// <summary>
		/// Target-side twin of AddSourceManualValue.
		/// </summary>
		private void				AddTargetManualValue(object targetValue)
		{
			if (IsTargetManual)
			{
				try
				{
					CorrelationManualValueTable manualValueTable = GetTargetManualValueTable();
					if (!manualValueTable.Exists(targetValue))
					{
						manualValueTable.Add(targetValue, Convert.ToString(targetValue));
					}
				}
				catch
				{
					// don't stop runtime because of this problem.
				}
			}
		}
		#endregion	//Private properties


		#region Private data

		/// <summary>
		/// Replaced as a whole by ApplyConfiguration. Its CorrelationStoreName selects the store
		/// that GetDataStore resolves.
		/// </summary>
		private CorrelationConfig					correlationConfig;
		private CorrelationStoreBase				correlationStore;
		private CorrelationManualValueTable			sourceManualValueTable;
		private CorrelationManualValueTable			targetManualValueTable;
		private CorrelationImplementationBase		implementation;
		#endregion	//Private data
	}
}
