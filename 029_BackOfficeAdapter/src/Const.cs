/*
 * Groups the fixed name strings the adapter uses into nested constant structs: a resource name,
 * the adapter name, and, for the Customers, Products and SalesOrders entities, the component,
 * query, reportlet, journal and path names.
 */
namespace BackOffice.Adapter
{
	public struct Const
	{

		public const string ResourceName = "BackOffice.Adapter.Resources";

		public struct Adapter
		{
			public const string Name = "BackOfficeAdapter";
		}
		
		// This structure holds entity specific contants.
		public struct Entities
		{
		
			// Customer entity specific constants
			public struct Customers
			{
				public const string Name = "Customers";
				public const string QueryName = "CustomerQueries";
				public const string ReportletName = "CustomerReportlets";
				/// <summary>
				/// This string matches the second argument of the Component attribute on the
				/// customer journal class, so the two must be changed together.
				/// </summary>
				public const string Path = "BackOfficeAdapter.Customers";
				public const string Journal = "CustomerJournals";

			}

			
			// Products entity specific constants
			public struct Products
			{
				public const string Name = "Products";
				public const string QueryName = "ProductsProductQueries";
				public const string Path = "BackOfficeAdapter.Products";
				public const string Journal = "ProductJournals";
			}

			// SalesOrders entity specific constants
			public struct SalesOrders
			{
				public const string Name = "SalesOrders";
				public const string ReportletName = "SalesOrderReportlets";
				public const string Path = "BackOfficeAdapter.SalesOrders";
			}
		}
	}
}
