/*
 * Loads product rows from the database into a ProductDataSet in one query, then hands them out one
 * row at a time. A caller picks all products or only active ones by calling the matching Init
 * method. That method fills the dataset over ODBC and leaves an enumerator over its Product table.
 * Read advances the enumerator, and Identity and Description read its current row.
 */
using System;
using System.Data.Odbc;
using LANSANIA.Adapter.Integration;

namespace BackOffice.Adapter.Entities.Product
{
	/// <summary>
	/// Lists product IDs with their names; one of the Init methods loads the rows before Read.
	/// </summary>
	public class ProductIterator : IteratorBaseIdentity
	{
		IIdentityProvider		identityProvider;
		ProductDataSet			productDataSet;
		AdapterConfig			adapterConfig;
		System.Collections.IEnumerator	iEnumerator;

		public ProductIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider)
		{
			this.identityProvider = identityProvider;
			this.adapterConfig = adapterConfig;
		}

		public void InitAllProductIDsIterator()
		{
			productDataSet = new ProductDataSet();
			Init(productDataSet.oleDbSelectProduct);
		}

		/// <summary>
		/// Calling either Init method again replaces the dataset and restarts iteration at the
		/// first row.
		/// </summary>
		public void InitActiveProductIDsIterator()
		{
			productDataSet = new ProductDataSet();
			Init(productDataSet.oleDbSelectActiveProductIDs);
		}

		private void Init(OdbcCommand command)
		{
			// The connection lasts only for the Fill; the rows stay in memory, so Dispose has
			// nothing to close.
			using(OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter adapter = new OdbcDataAdapter();
				command.Connection = conn;
				adapter.SelectCommand = command;
				adapter.Fill(productDataSet, productDataSet.Product.TableName);
			}
			iEnumerator = productDataSet.Product.GetEnumerator();
		}

		/// <summary>
		/// Before an Init method runs, iEnumerator is null and this throws NullReferenceException.
		/// </summary>
		public override bool Read()
		{
			return iEnumerator.MoveNext();
		}

		/// <summary>
		/// Use this only after Read has returned true. Each read builds a new Identity from the
		/// row's ProductID converted to int.
		/// </summary>
		public override Identity Identity
		{
			get
			{
				ProductSchema.ProductRow row = (ProductSchema.ProductRow) iEnumerator.Current;
				return new Identity(identityProvider, Convert.ToInt32(row.ProductID));
			}
		}

		public override string Description
		{
			get
			{
				ProductSchema.ProductRow row = (ProductSchema.ProductRow) iEnumerator.Current;
				return row.Name.ToString();
			}
		}

		public override void Dispose()
		{
		}
	}
}
