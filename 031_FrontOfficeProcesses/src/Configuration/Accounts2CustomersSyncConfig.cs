using System;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;

namespace FrontOffice.Processes.Configuration
{
	/// <summary>
	/// Summary description for Accounts2CustomersSyncConfig.
	/// </summary>
	[Serializable]
	public class Accounts2CustomersSyncConfig
	{
		/// <summary>
		/// The settings are serialized to XML. Journal tokens are kept as binary-formatted byte
		/// arrays, because the interface-typed properties are excluded from XML.
		/// </summary>
		private AisDateTime lastRunTime;
		private byte[] byteArrLastInsertedAccountsToken;
		private byte[] byteArrLastUpdatedAccountsToken;
		private string backOfficeAdapterName = "";
		private string frontOfficeAdapterName = "";
		private string transformation = "";
		private string backOfficeEntityName = "Customers";


		/// <summary>
		/// Konstruktor
		/// </summary>
		public Accounts2CustomersSyncConfig()
		{
			// LastRunTime starts as AisDateTime.Null, so it is distinguishable from a real run
			// time until the first run sets it.
			this.lastRunTime = AisDateTime.Null;
		}


		public AisDateTime LastRunTime
		{
			get { return this.lastRunTime; }
			set { this.lastRunTime = value; }
		}


		/// <summary>
		/// Reading this property builds a new token from the stored bytes every time. A null byte
		/// array reads back as a null token.
		/// </summary>
		[XmlIgnore()]
		public IJournalToken LastUpdatedAccountsToken
		{
			get 
			{
				if (this.byteArrLastUpdatedAccountsToken == null)
				{
					return null;
				}
				else
				{
					//Create the buffer, deserialize the value							
					BinaryFormatter bnfmt = new BinaryFormatter();
					bnfmt.Binder = new JournalTokenBinder();
					MemoryStream mStream = new MemoryStream(this.byteArrLastUpdatedAccountsToken);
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
			// The stored bytes are taken from the stream after Close, which MemoryStream.ToArray
			// still allows.
			set 
			{	
				// Create binary formatter to serialize value
				BinaryFormatter bnfmt = new BinaryFormatter();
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
				this.byteArrLastUpdatedAccountsToken = mStream.ToArray();
			}
		}

		/// <summary>
		/// This is the XML-visible form of the updated-accounts token. It shares its field with
		/// LastUpdatedAccountsToken, so setting either one replaces the other.
		/// </summary>
		public  byte[]	LastUpdatedAccountsTokenSerializable
		{
			get { return this.byteArrLastUpdatedAccountsToken; }
			set { this.byteArrLastUpdatedAccountsToken = value; }
		}
		


		/// <summary>
		/// The inserted-accounts token follows the same byte-array round trip as the
		/// updated-accounts token.
		/// </summary>
		[XmlIgnore()]
		public IJournalToken LastInsertedAccountsToken
		{
			get 
			{
				if (this.byteArrLastInsertedAccountsToken == null)
				{
					return null;
				}
				else
				{
					//Create the buffer, deserialize the value							
					BinaryFormatter bnfmt = new BinaryFormatter();
					bnfmt.Binder = new JournalTokenBinder();
					MemoryStream mStream = new MemoryStream(this.byteArrLastInsertedAccountsToken);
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
			set 
			{	
				// Create binary formatter to serialize value
				BinaryFormatter bnfmt = new BinaryFormatter();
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
				this.byteArrLastInsertedAccountsToken = mStream.ToArray();
			}
		}

		/// <summary>
		/// This is the XML-visible form of the inserted-accounts token, backed by the same field as
		/// LastInsertedAccountsToken.
		/// </summary>
		public  byte[]	LastInsertedAccountsTokenSerializable
		{
			get { return this.byteArrLastInsertedAccountsToken; }
			set { this.byteArrLastInsertedAccountsToken = value; }
		}
		


		public string BackOfficeAdapterName
		{
			get { return this.backOfficeAdapterName;}
			set { this.backOfficeAdapterName = value;}
		}

		public string FrontOfficeAdapterName
		{
			get { return this.frontOfficeAdapterName;}
			set { this.frontOfficeAdapterName = value;}
		}

		public string BackOfficeEntityName
		{
			get { return this.backOfficeEntityName;}
			set { this.backOfficeEntityName = value;}
		}


		public string Transformation
		{
			get { return this.transformation;}
			set { this.transformation = value;}
		}
	}

	/// <summary>
	/// Reads the stored journal tokens back only as the front office's JournalToken, the type the
	/// processes write there; bytes that name any other type are refused.
	/// </summary>
	internal sealed class JournalTokenBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(FrontOffice.Adapter.Tools.JournalToken).FullName)
				return typeof(FrontOffice.Adapter.Tools.JournalToken);
			throw new SerializationException("The stored journal token holds the type " + typeName + ".");
		}
	}
}
