/*
 * Holds string constants that name the resource collection, the adapter and, for accounts,
 * products and quotations, the components and hierarchical paths under which their services,
 * queries, reportlets and journals are registered. AccountJournals, for example, passes
 * Accounts.Journal and Accounts.Path to its Component attribute. Each path joins names with dots,
 * starting from the adapter name and going down to nested locations. Because the members are
 * const, their values are copied into every caller at compile time, so changing one means
 * rebuilding the code that uses it.
 */
namespace FrontOffice.Adapter
{
    /// <summary>
    /// Identifikator collectionu pouzitych v resources modulu Entities
    /// </summary>
	public struct Const
	{
        public const string ResourceName = "FrontOffice.Adapter.Resources";

        public struct Adapter
        {
            public const string Name = "FrontOfficeAdapter";
        };

		/// <summary>
		/// Nazvy jednotlivych hierarchickych lokaci jednotlivych Services, Queries, Reportlets atd v resources
		/// </summary>
		public struct Entities
		{
			/// <summary>
			/// lokace Accountu
			/// </summary>
			public struct Accounts
			{
				public const string Name = "Accounts";
				/// <summary>
				/// The schema name is the namespace of the account entity classes followed by the
				/// file name.
				/// </summary>
				public const string DocumentSchemaPath = "FrontOffice.Adapter.Entities.Account.AccountDocument.xsd";
				/// <summary>
				/// Starts with Adapter.Name and appends this entity's Name. The nested
				/// AccountAssociations and AccountRelations paths each add one more segment to it,
				/// so these values must change together.
				/// </summary>
				public const string Path = "FrontOfficeAdapter.Accounts";
				public const string QueryName = "AccountQueries";
				public const string ReportletName = "AccountReportlets";
				public const string ServiceName = "AccountServices";
				public const string Journal = "AccountJournals";

				/// <summary>
				/// lokace Association
				/// </summary>
				public struct AccountAssociations
				{
					/// <summary>
					/// Matches the last segment of this struct's Path.
					/// </summary>
					public const string Name = "AccountAssociations";
					public const string ServiceName = "AccountAssociationServices";
					public const string QueryName = "AccountAssociationQueries";
					public const string Path = "FrontOfficeAdapter.Accounts.AccountAssociations";
				}

				/// <summary>
				/// lokace Links and Relations
				/// </summary>
				public struct AccountRelations
				{
					public const string Name = "AccountRelations";
					public const string AccountRelationLinkIdentity = "AccountRelationLinkIdentity";
					public const string AccountRelationLinkIdentityID = "AccountRelationLinkIdentityID";
					public const string Path = "FrontOfficeAdapter.Accounts.AccountRelations";
				}
			}

			/// <summary>
			/// lokace Products
			/// </summary>
			public struct Products
			{
				/// <summary>
				/// Unlike Accounts and Quotations, Products defines no service or journal constant.
				/// </summary>
				public const string Name = "Products";
				public const string Path = "FrontOfficeAdapter.Products";
				public const string QueryName = "ProductQueries";
				public const string ReportletName = "ProductReportlets";
			}
		
			/// <summary>
			/// lokace Quotations
			/// </summary>
			public struct Quotations
			{
				public const string Name = "Quotations";
				public const string Path = "FrontOfficeAdapter.Quotations";
				public const string QueryName = "QuotationQueries";
				public const string ReportletName = "QuotationReportlets";
				public const string Journal = "QuotationJournals";
				/// <summary>
				/// Quotations calls this constant Service, while Accounts uses ServiceName for the
				/// same role, so code that refers to them differs.
				/// </summary>
				public const string Service = "QuotationServices";
			}
		}
	}
}
