/*
 * Helpers shared by the adapter. They derive an identity column name from a plural name and test a
 * connection string by running a query against ACCOUNT. They also build an AisDocument from an XML
 * schema embedded in the assembly and copy values between an AisDocument and a DataRow in either
 * direction. The row-to-document copy recurses into child rows, pairing each child relation with
 * the collection property named after the child table plus "s".
 */
using System;
using System.Data;
using System.Reflection;
using System.Xml.Schema;
using System.Data.Odbc;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Helpers;

namespace FrontOffice.Adapter.Tools
{
	public class Helper
	{
		public static string GetIdentityName(string identityName)
		{
			string idName = identityName;
			// Example: "Categories" becomes "Category", skips the "s" step, and returns
			// "CategoryID"; "Accounts" gives "AccountID"; "" gives "ID".
			if(idName.EndsWith("ies"))
				idName = idName.Substring(0, idName.Length - 3) + "y";
			if(idName.EndsWith("s"))
				idName = idName.Substring(0, idName.Length - 1);
			idName += "ID";
            
			return idName;            
		}

		/// <summary>
		/// Validate user input by executing a "select * from account" statement
		/// </summary>
		/// <param name="config">Instance of the <see cref="AdapterConfig"/></param>
		/// <returns>Connection established</returns>
		public static bool ValidateConnection(AdapterConfig config, out string message)
		{
			const string cmdLine = "SELECT * FROM ACCOUNT";
			bool result = false;
			message = "";

			// retrieve the current journal content
			try
			{
				using(OdbcConnection dbConnection = new OdbcConnection(
					config.ConnectionString))
				{
					dbConnection.Open();
					OdbcCommand dbCommand = dbConnection.CreateCommand();
					dbCommand.CommandText = cmdLine;
					// The SELECT is run with ExecuteNonQuery and no rows are read; success only
					// means opening and executing threw nothing.
					dbCommand.ExecuteNonQuery();
					dbConnection.Close();
				}
				result = true;
			}
			catch(Exception ex)
			{
				// Any exception counts as failure, and its message is handed back through the out
				// parameter.
				message = ex.Message;
			}

			return result;
		}

		public AisDocument CreateBluePrint(string schemaPath)
		{
			AisDocument instance;
			XmlSchema	xmlSchema;
			System.IO.Stream stream;
			
			// schemaPath is a manifest resource name in the assembly that defines the runtime type
			// of this instance.
			using(stream = this.GetType().Assembly.GetManifestResourceStream(schemaPath))
			{
				xmlSchema		= XmlSchema.Read(stream, null);
			}

			instance = AisXmlSchemaHelper.CreateAisDocument(xmlSchema);
			return instance;
		}

		/// <summary>
		/// Copies the updated values of the document passed in
		/// into the data row.
		/// </summary>
		/// <param name="document">Document with the values to copy</param>
		/// <param name="dataRow">Data row that receives the values</param>
		public static void CopyValuesFromAisDocument2DataRow(AisDocument document, System.Data.DataRow dataRow)
		{
			IAisNode _nodeProperty;

			foreach(AisProperty _property in document.Properties)

			{
				_nodeProperty = (IAisNode)_property;

				// Nested documents, collections, read-only properties and null values are skipped.
				// Of the rest, only properties flagged Updated are written, so the row keeps its
				// values for unchanged properties.
				if(_property.ValueType != LANSANIA.Adapter.Data.Definition.AisType.AisDocument &&
					_property.ValueType != LANSANIA.Adapter.Data.Definition.AisType.AisDocumentCollection &&
					!((IAisProperty)_property).ReadOnly &&
					_property.Value != null)
				{
					if(_nodeProperty.Updated)
					{
						dataRow[_property.Name] = _property.Value;
					}
				}

			}
		}

		public static void CopyValuesFromDataRow2AisDocument(AisDocument document, System.Data.DataRow dataRow)
		{
			AisDocumentCollection aisDocumentCollection;
			AisDocument aisDocument;
			IAisProperty _nodeProperty;

			foreach(AisProperty _property in document.Properties)
			{
				_nodeProperty = _property;

				// AccountReference is skipped entirely, both as a scalar and as a collection.
				if(_property.Name != "AccountReference") // AccountReference is not in dataset yet
				{					
					if(_property.ValueType != LANSANIA.Adapter.Data.Definition.AisType.AisDocument &&
						_property.ValueType != LANSANIA.Adapter.Data.Definition.AisType.AisDocumentCollection)
					{
						// A DBNull column leaves the property's current value in place.
						if(dataRow[_property.Name] != DBNull.Value)
						{
							_property.Value = dataRow[_property.Name];
						}
					}

					if(_property.ValueType == LANSANIA.Adapter.Data.Definition.AisType.AisDocumentCollection)
					{
						
						DataRelation dataRelation = null;
						
						foreach (DataRelation dataRelElement in dataRow.Table.ChildRelations)
						{							
							// The child table "QuotationLineItem" matches the property
							// "QuotationLineItems". If several relations match, the last one wins;
							// if none matches, dataRelation stays null.
							if (dataRelElement.ChildTable.TableName+"s" == _property.Name)
							{
								dataRelation = dataRelElement;
							}
						}

						DataRow[] dataRowChildren = dataRow.GetChildRows(dataRelation);

						aisDocumentCollection = (AisDocumentCollection)_property.Value;

						foreach(DataRow childRow in dataRowChildren)
						{
							// Each child row is appended as a new document and filled recursively,
							// so deeper levels are copied too. Documents already in the collection
							// are kept.
							aisDocument = aisDocumentCollection.AddNewDocument();
							CopyValuesFromDataRow2AisDocument(aisDocument, childRow);
						}
					}
				}
			}
		}
	}
}
