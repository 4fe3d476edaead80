using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all entity components.
	/// </summary>
	public abstract class EntityBase : PersistentComponentBase
	{
		/// <summary>
		/// Instantiates the entity.
		/// </summary>
		/// <param name="adapterBase">The application, which is the parent of the entity.</param>
		protected EntityBase(AdapterBase adapterBase)
			: base(adapterBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IEntityContext Context
		{
			get
			{
				return base.Context as IEntityContext;
			}
		}

		/// <summary>
		/// The application, which is the parent of the entity.
		/// </summary>
		public new AdapterBase Parent
		{
			get
			{
				return base.Parent as AdapterBase;
			}
		}

		/// <summary>
		/// All association instances of the entity.
		/// </summary>
		public IAssociations Associations
		{
			get
			{
				return ((IEntityContext)GetContext()).Associations;
			}
		}

		/// <summary>
		/// All reportlet instances of the entity.
		/// </summary>
		public IReportlets Reportlets
		{
			get
			{
				return ((IEntityContext)GetContext()).Reportlets;
			}
		}

		/// <summary>
		/// Creates a code generation ready short document instance that shows the entity in lists.
		/// </summary>
		/// <returns>A thumbnail sample instance.</returns>
		public abstract AisDocument GetThumbnailSample();

		/// <summary>
		/// Creates the template of the short document that shows the entity in lists.
		/// </summary>
		/// <returns>A thumbnail template instance.</returns>
		public abstract AisDocument GetThumbnailTemplate();
	}
}
