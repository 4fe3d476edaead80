using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all association components.
	/// </summary>
	public abstract class AssociationBase : PersistentComponentBase
	{
		/// <summary>
		/// Instantiates the association object.
		/// </summary>
		/// <param name="parent">
		/// Instance of the entity, which will be the parent of this association.
		/// </param>
		protected AssociationBase(EntityBase parent)
			: base(parent)
		{}

		#region Properties

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		/// <value>The context.</value>
		public new IAssociationContext Context
		{
			get
			{
				// This is null when no context is set or when the context is not an
				// IAssociationContext.
				return base.Context as IAssociationContext;
			}
		}

		/// <summary>
		/// Provides access to the instance of the entity, which is the parent of this association.
		/// </summary>
		/// <value>The parent of the association.</value>
		public new EntityBase Parent
		{
			get
			{
				// The constructor only accepts an EntityBase, so this is null only when null was
				// passed as the parent.
				return base.Parent as EntityBase;
			}
		}
		#endregion

		#region Pure virtual methods must be implemented

		/// <summary>
		/// Gets the association type.
		/// </summary>
		/// <value>The association type.</value>
		public abstract AssociationType AssociationType
		{
			get;
		}
		#endregion
	}
}
