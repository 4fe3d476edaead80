/*
 * Static helpers shared by the adapter: deriving an ID field name from an entity name, testing the
 * ODBC connection, building an AisDocument from an embedded XML schema, and copying values between
 * AisDocument properties and DataRow columns. The copying works because property names are used
 * directly as column names.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

namespace BackOffice.Adapter.Tools
{
	/// <summary>
	/// Summary description for Helper.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Get the identity name from the entity name for the adapter.
		/// </summary>
		/// <param name="identityName">name of the entity</param>
		/// <returns>name of the identity</returns>
		public static string GetIdentityName(string identityName)
		{
			string strRet = identityName;

			// "Categories" becomes "Category" here and then "CategoryID"; the result now ends in
			// "y", so the next check strips nothing.
			if (strRet.EndsWith("ies"))
				strRet = strRet.Substring(0, strRet.Length - 3) + "y"; 

			// "Customers" becomes "Customer" here and then "CustomerID".
			if (strRet.EndsWith("s"))
				strRet = strRet.Substring(0, strRet.Length - 1);

			strRet += "ID";
						
			return strRet;
		}
		
		public static bool ValidateConnection(AdapterConfig config, out string message)
		{
			OdbcCommand command;
			bool bRet = false;
			message = "";

			// Any failure while opening or running the command is caught, its text goes to message
			// and false is returned; true is reached only when both steps succeed.
			try
			{

				using(OdbcConnection conn = new OdbcConnection(config.ConnectionString))
				{
					// get a command object from connection
					conn.Open();
					command = conn.CreateCommand();
					command.CommandText = "SELECT * FROM Customer";

					command.ExecuteNonQuery();
					
					// close the open connection
					conn.Close();
				}

				bRet = true;
			}

			catch(Exception ex)
			{
				message = ex.Message;
			}

			return bRet;
		}

		public AisDocument CreateBluePrint(string schemaPath)
		{
			Stream stream;
			AisDocument aisDocument;
			XmlSchema schema = new XmlSchema();

			// Looks up the schema as a resource embedded in the assembly that contains Helper, so
			// schemaPath must be the full manifest resource name.
			stream = GetType().Assembly.GetManifestResourceStream(schemaPath);
			schema = XmlSchema.Read(stream, null);
			aisDocument = AisXmlSchemaHelper.CreateAisDocument(schema);
			stream.Close();

			return aisDocument;
		}

		public static void CopyValuesFromAisDocument2DataRow(AisDocument document, DataRow dataRow)
		{
			IAisProperty property;

			foreach(AisProperty prop in document.Properties)
			{
				property = prop;
				// Only scalar, writable, non-null properties marked Updated are written, so
				// untouched fields keep the row's existing values.
				if(prop.ValueType != AisType.Collection && prop.ValueType != AisType.Document 
					&& !property.ReadOnly && prop.Value != null)
				{
					if(((IAisNode)property).Updated)
					{
						dataRow[prop.Name] = prop.Value;
					}
				}			
			}
		}

		public static void CopyValuesFromDataRow2AisDocument(AisDocument document, DataRow dataRow)
		{
			AisDocumentCollection documentCollection;
			AisDocument document1;
			IAisProperty property;
			
			foreach(AisProperty prop in document.Properties)
			{
				property = prop;

				// AccountReference is never overwritten from the row.
				if(prop.Name != "AccountReference")
				{
					if(prop.ValueType != AisType.Collection && prop.ValueType != AisType.Document )
					{
						// A DBNull column leaves the property's current value unchanged.
						if(dataRow[prop.Name] != DBNull.Value)
						{
							prop.Value = dataRow[prop.Name];
						}
					}

					if(prop.ValueType == AisType.Collection)
					{
						DataRelation rel = null;
						
						foreach(DataRelation tmpRel in dataRow.Table.ChildRelations)
						{
						  // Links a collection property to the child table whose name plus "s"
						  // matches it, e.g. table OrderLine for property OrderLines; if several
						  // relations match, the last one wins.
						  if(tmpRel.ChildTable.TableName + "s" == prop.Name)
						  { 
						    rel = tmpRel;
						  }
						}

						DataRow[] rows;
						rows = dataRow.GetChildRows(rel);
						documentCollection = (AisDocumentCollection)prop.Value;

						foreach(DataRow row in rows)
						{
							document1 = documentCollection.AddNewDocument();
							// Recurses, so nested child tables fill nested collections in the same
							// way.
							CopyValuesFromDataRow2AisDocument(document1, row);	
						}

					}
				}
			}
		}

	}
}
