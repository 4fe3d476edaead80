using System;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all correlation components: a correlation maps source values (mostly
	/// identities) to target values and back.
	/// </summary>
	public abstract class CorrelationBase : ComponentBase, IBidirectionalRelation
	{
		/// <summary>
		/// Instantiates the correlation.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the correlation.</param>
		protected CorrelationBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		#region Properties

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new ICorrelationContext Context
		{
			get
			{
				return base.Context as ICorrelationContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the correlation.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// True when the correlation may also be read from target to source.
		/// </summary>
		public bool Bidirectional
		{
			get
			{
				return ((ICorrelationContext)GetContext()).Bidirectional;
			}
		}

		/// <summary>
		/// The type of the source values.
		/// </summary>
		public Type SourceType
		{
			get
			{
				return ((ICorrelationContext)GetContext()).SourceType;
			}
		}

		/// <summary>
		/// The type of the target values.
		/// </summary>
		public Type TargetType
		{
			get
			{
				return ((ICorrelationContext)GetContext()).TargetType;
			}
		}

		/// <summary>
		/// The identity provider of the source values, or null when they are no identities.
		/// </summary>
		public IIdentityProvider SourceIdentityProvider
		{
			get
			{
				return ((ICorrelationContext)GetContext()).SourceIdentityProvider;
			}
		}

		/// <summary>
		/// The identity provider of the target values, or null when they are no identities.
		/// </summary>
		public IIdentityProvider TargetIdentityProvider
		{
			get
			{
				return ((ICorrelationContext)GetContext()).TargetIdentityProvider;
			}
		}

		/// <summary>
		/// A correlation maps one source value to one target value.
		/// </summary>
		public virtual RelationMultiplicity Multiplicity
		{
			get
			{
				return RelationMultiplicity.OneToOne;
			}
		}
		#endregion

		#region Source to target

		public abstract void Add(object sourceValue, object targetValue);
		public abstract void Update(object sourceValue, object targetValue);
		public abstract void Delete(object sourceValue);
		public abstract bool Exist(object sourceValue);
		public abstract object Get(object sourceValue);
		public abstract IteratorBaseCorrelation GetCorrelationIterator();
		public abstract IteratorBaseCorrelation GetCorrelationIterator(object startValue, int maxNumberOfCorrelations);
		#endregion

		#region Target to source

		public abstract void AddInverted(object targetValue, object sourceValue);
		public abstract void UpdateInverted(object targetValue, object sourceValue);
		public abstract void DeleteInverted(object targetValue);
		public abstract bool ExistInverted(object targetValue);
		public abstract object GetInverted(object targetValue);
		public abstract IteratorBaseCorrelation GetCorrelationIteratorInverted();
		public abstract IteratorBaseCorrelation GetCorrelationIteratorInverted(object startValue, int maxNumberOfCorrelations);
		#endregion

		#region Relations

		public abstract void Add(RelationData relationData);
		public abstract void Update(RelationData originalRelationData, RelationData updatedRelationData);
		public abstract void Delete(RelationData relationData);
		public abstract bool Exists(RelationData relationData);
		public abstract RelationIteratorBase GetAllRelations();
		public abstract RelationIteratorBase GetRelationsForClassifier(string classifier);
		public abstract string[] GetAllClassifers();
		public abstract RelationData[] GetRelationsWithSource(Identity sourceIdentity);
		public abstract Identity[] GetRelatedTargetsWithSourceByClassifier(Identity sourceIdentity, string classifier);
		public abstract bool ExistsOneRelationSource(Identity sourceIdentity);
		public abstract RelationData[] GetRelationsWithTarget(Identity targetIdentity);
		public abstract Identity[] GetRelatedSourcesWithTargetByClassifier(Identity targetIdentity, string classifier);
		public abstract bool ExistsOneRelationTarget(Identity targetIdentity);
		#endregion
	}
}
