/*
 * Holds the settings and run state for a product import between a back-office and a front-office
 * adapter, as a serializable object with read-write properties. The last-modified journal token is
 * kept only as bytes. The IJournalToken property converts those bytes to and from an object with
 * BinaryFormatter on every access. The byte[] property exposes the same field, so XML
 * serialization can save and restore the token even though it skips the interface-typed property.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;


namespace FrontOffice.Processes.Configuration
{
	/// <summary>
	/// Summary description for ProductImportConfig.
	/// </summary>
	[Serializable]
	public class ProductImportConfig
	{
		private AisDateTime lastRunTime;
		private byte[] byteArrLastModifiedToken;
		private string backOfficeAdapterName = "";
		private string frontOfficeAdapterName = "";
		private string transformation = "";
		private string correlation = "";
		private int startLogID = 0;
		private string backOfficeEntityName = "Products";
		private string backOfficeJournalName = "ProductJournals";
		private string backOfficeJournalMethodName = "ListModifiedSince";


		/// <summary>
		/// Konstruktor
		/// </summary>
		public ProductImportConfig()
		{
			// LastRunTime starts as AisDateTime.Null, so a config that has never run carries no
			// run time.
			this.lastRunTime = AisDateTime.Null;
		}


		public AisDateTime LastRunTime
		{
			get { return this.lastRunTime; }
			set { this.lastRunTime = value; }
		}


		/// <summary>
		/// The same token is also reachable as raw bytes through LastModifiedTokenSerializable, and
		/// both properties share one field.
		/// </summary>
		[XmlIgnore()]
		public IJournalToken LastModifiedToken
		{
			get 
			{
				// With no stored bytes the getter returns null instead of deserializing, so a
				// fresh config yields no token.
				if (this.byteArrLastModifiedToken == null)
				{
					return null;
				}
				else
				{
					//Create the buffer, deserialize the value							
					BinaryFormatter bnfmt = new BinaryFormatter();
					MemoryStream mStream = new MemoryStream(this.byteArrLastModifiedToken);
					object deSerValue;
					try
					{
						// Deserialize object from memory stream
						deSerValue = bnfmt.Deserialize(mStream);
					}
					finally
					{
						//Close the memorystream
						mStream.Close();
					}
					// cast back to IJournalToken
					IJournalToken deSerObj = (IJournalToken)deSerValue;
		
					//Return the value
					return deSerObj;
				}
			}
			// Each get builds a new object from the bytes, so changes made to a returned token are
			// kept only if it is assigned back here.
			set 
			{	
				// Create binary formatter to serialize value
				BinaryFormatter bnfmt = new BinaryFormatter();
				// ToArray is read after Close further down; a closed MemoryStream still returns
				// its contents, so this order works.
				MemoryStream mStream = new MemoryStream();
				try
				{
					// Serialize the object to the memory stream	
					bnfmt.Serialize(mStream, value);
				}
				finally
				{
					//Close the memorystream
					mStream.Close();
				}
			
				//Write the bytearray to the serialized property
				this.byteArrLastModifiedToken = mStream.ToArray();
			}
		}

		/// <summary>
		/// Returns the stored array itself and stores any assigned array as is, which replaces the
		/// token directly.
		/// </summary>
		public  byte[]	LastModifiedTokenSerializable
		{
			get { return this.byteArrLastModifiedToken; }
			set { this.byteArrLastModifiedToken = value; }
		}
		

		public string BackOfficeAdapterName
		{
			get { return this.backOfficeAdapterName;}
			set { this.backOfficeAdapterName = value;}
		}

		public string BackOfficeEntityName
		{
			get { return this.backOfficeEntityName;}
			set { this.backOfficeEntityName = value;}
		}

		public string BackOfficeJournalName
		{
			get { return this.backOfficeJournalName;}
			set { this.backOfficeJournalName = value;}
		}

		public string BackOfficeJournalMethodName
		{
			get { return this.backOfficeJournalMethodName;}
			set { this.backOfficeJournalMethodName = value;}
		}

		public string FrontOfficeAdapterName
		{
			get { return this.frontOfficeAdapterName;}
			set { this.frontOfficeAdapterName = value;}
		}

		public string Transformation
		{
			get { return this.transformation;}
			set { this.transformation = value;}
		}


		public string Correlation
		{
			get { return this.correlation;}
			set { this.correlation = value;}
		}

		public int StartLogID
		{
			get { return this.startLogID;}
			set { this.startLogID = value;}
		}

	}
}
