/*
 * Publishes two product queries to the integration runtime. Each creates a ProductIterator with
 * the adapter configuration and the parent entity's identity provider, prepares it with a
 * different Init call and hands it back to the caller to read.
 */
using BackOffice.Adapter.Entities.Product;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;


namespace BackOffice.Adapter.Entities.Product
{
	/// <summary>
	/// Summary description for ProductQueries.
	/// </summary>
	[ComponentAttribute("ProductsProductQueries", "BackOfficeAdapter.Products")]
	public class ProductQueries : QueryBase
	{	
		AdapterConfig adapterConfig;

		public ProductQueries(EntityBase entityBase) : base(entityBase)
		{
			// The parent entity must implement IConfiguration and return an AdapterConfig, or the
			// casts throw.
			adapterConfig = (AdapterConfig)((IConfiguration)entityBase.Parent).GetConfiguration();
		}

		#region ProductQueries
		/// <remarks>
		/// <p>
		/// Description of this query<br />
		/// This query is to list collection of products
		/// </p>
		/// </remarks>
		[IntegrationMethod()]
		public IteratorBase List()
		{
			ProductIterator iter = new ProductIterator(adapterConfig, Parent.IdentityProvider);
			iter.InitAllProductIDsIterator();
			// Returned already initialised, so the caller can start straight away with Read.
			return iter;
		}


		[IntegrationMethod()]
		public IteratorBase ListAvailableProducts()
		{
			ProductIterator iter = new ProductIterator(adapterConfig, Parent.IdentityProvider);
			iter.InitActiveProductIDsIterator();
			return iter; 
		}

		#endregion

		#region IDispose
		public override void Dispose()
		{		
		}
		#endregion 
	}
}
