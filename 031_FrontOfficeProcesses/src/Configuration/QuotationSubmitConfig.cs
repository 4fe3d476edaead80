/*
 * Holds the settings of the quotation submit process: the chosen adapters and transformation, the
 * back office entity names, the last run time and the token of the last processed quotation. The
 * class is serializable, and the token is stored only as raw bytes. The XmlIgnore'd typed property
 * converts between the token and those bytes with BinaryFormatter, while the byte array property
 * exposes the bytes directly, so XML serialization carries the token as a byte array.
 */
using System;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace FrontOffice.Processes.Configuration
{
	/// <summary>
	/// Configuration of the process that submits quotations to the back office.
	/// </summary>
	[Serializable()]
	public class QuotationSubmitConfig
	{
		private	AisDateTime	lastRunTime;
		/// <summary>
		/// Binary form of the last processed journal token; null means no token has been stored
		/// yet.
		/// </summary>
		private byte[] byteArrLastProcessedQuotationToken;
		private string backOfficeAdapterName = "";
		private string frontOfficeAdapterName = "";
		private string transformation = "";
		private string backOfficeEntityName = "SalesOrders";
		private string backOfficeCustomerEntityName = "Customers";
		
				
		public QuotationSubmitConfig()
		{
			// A new configuration has no last run time, so it starts at AisDateTime.Null.
			lastRunTime				= AisDateTime.Null;
		}
		
		public AisDateTime LastRunTime { get { return lastRunTime; } set { lastRunTime = value; } }		
		
		[XmlIgnore]
		public IJournalToken LastProcessedQuotationToken
		{
			get 
			{
				// With no stored bytes the getter returns null without deserializing; otherwise
				// each read builds a new token object from the bytes.
				if (byteArrLastProcessedQuotationToken == null) return null;
				MemoryStream serStr = null;
				BinaryFormatter deSer= null;
				serStr = new MemoryStream(byteArrLastProcessedQuotationToken);
				try
				{	
					deSer = new BinaryFormatter();
					// The binder reads the stored bytes only as the front office's JournalToken;
					// bytes naming any other type throw SerializationException.
					deSer.Binder = new JournalTokenBinder();
					object savedToken = deSer.Deserialize(serStr);
					IJournalToken journalToken = (IJournalToken)savedToken;
					return journalToken;

				}
				finally
				{
					serStr.Close();
				}
			}
			// Serializes the given token into a new byte array that replaces the stored one.
			set 
			{
				MemoryStream serStr = null;
				BinaryFormatter ser = null;

				try
				{
					ser = new BinaryFormatter();
					serStr = new MemoryStream(); // prepare a memory stream for serialization

					// If Serialize throws, the assignment after the finally block is skipped, so
					// the previously stored bytes stay unchanged.
					ser.Serialize(serStr, value);  
				}
				finally
				{
					serStr.Close();
				}

				// MemoryStream.ToArray still returns the written contents after Close, so reading
				// the stream here, after the finally block, gives the full serialized token.
				byteArrLastProcessedQuotationToken = serStr.ToArray();
			}
		}
		
		/// <summary>
		/// Public byte array counterpart of LastProcessedQuotationToken for XML serialization;
		/// setting it changes what the typed getter returns next.
		/// </summary>
		public byte[] LastProcessedQuotationTokenSerializable
		{
			get {return byteArrLastProcessedQuotationToken; }
			set {byteArrLastProcessedQuotationToken	= value;}
		}
		
		public string BackOfficeAdapterName
		{
			get	{ return backOfficeAdapterName;	}
			set	{ backOfficeAdapterName = value; }
		}

		public string BackOfficeEntityName
		{
			get	{ return backOfficeEntityName;	}
			set	{ backOfficeEntityName = value; }
		}
		
		public string BackOfficeCustomerEntityName
		{
			get	{ return backOfficeCustomerEntityName;	}
			set	{ backOfficeCustomerEntityName = value; }
		}
		
		public string FrontOfficeAdapterName
		{
			get	{ return frontOfficeAdapterName;	}
			set	{ frontOfficeAdapterName = value; }
		}
		
		public string Transformation
		{
			get	{ return transformation; }
			set	{ transformation = value; }
		}

	}
	
}
