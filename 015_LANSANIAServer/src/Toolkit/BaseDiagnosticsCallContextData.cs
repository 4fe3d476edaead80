using System;
using System.Collections.Specialized;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;

using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Server.Toolkit
{
	#region BaseDiagnosticsCallContextData

	/// <summary>
	/// The <see cref="BaseDiagnosticsCallContextData">BaseDiagnosticsCallContextData</see> class implements the <see cref="IDiagnosticsCallContextData">IDiagnosticsCallContextData</see> that allows
	/// to pass serializable string attributes through the logical call context.
	/// </summary>
	[Serializable]
	public abstract class BaseDiagnosticsCallContextData : IDiagnosticsCallContextData, ILogicalThreadAffinative, ISerializable
	{
		private StringDictionary attributes;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BaseDiagnosticsCallContextData class.
		/// </summary>
		protected BaseDiagnosticsCallContextData()
			: base()
		{
		}

		#region Serialization
		/// <summary>
		/// Initializes a new instance of the BaseDiagnosticsCallContextData class from serialized data.
		/// </summary>
		/// <param name="information">A SerializationInfo holding the data.</param>
		/// <param name="context">A StreamingContext holding additional information about the requested serialization properties.</param>
		protected BaseDiagnosticsCallContextData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
			: this()
		{
			attributes = new StringDictionary();
			bool attributesFound = false;
			// The entry may be absent because GetObjectData writes nothing when there are no
			// attributes, so the names are scanned first rather than calling GetValue, which would
			// throw.
			foreach (SerializationEntry entry in information)
			{
				if (entry.Name == "attributes")
				{
					attributesFound = true;
				}
			}
			if (!attributesFound)
			{
				return;
			}
			string[,] attributesArray = (string[,])information.GetValue("attributes", typeof(string[,]));
			// Length counts every cell of the two-column array, so halving it gives the row count;
			// three pairs give Length 6 and three rows.
			for (int attributeIndex = 0, attributeCount = attributesArray.Length / 2; attributeIndex < attributeCount; attributeIndex++)
			{
				// StringDictionary lowercases keys, so keys that differed only in case before
				// serialization collide here and Add throws.
				attributes.Add(attributesArray[attributeIndex, 0], attributesArray[attributeIndex, 1]);
			}
		}
		#endregion
		#endregion

		#region Public Methods
		/// <summary>
		/// Throws if the key is already present; use UpdateAttributeEntry to overwrite.
		/// </summary>
		protected void AddAttributeEntry(string key, string value)
		{
			Attributes.Add(key, value);
		}

		protected void RemoveAttributeEntry(string key)
		{
			Attributes.Remove(key);
		}

		protected void UpdateAttributeEntry(string key, string newValue)
		{
			// The indexer adds the key when it is missing, so this never fails on an absent key.
			Attributes[key] = newValue;
		}

		protected string GetAttributeValue(string key)
		{
			// Returns null both for a missing key and for a key stored with a null value.
			return this.Attributes[key];
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Created on first access, so callers never see null even when nothing was deserialized.
		/// </summary>
		public StringDictionary Attributes
		{
			get
			{
				if (this.attributes == null)
				{
					this.attributes = new StringDictionary();
				}
				return this.attributes;
			}
		}
		#endregion

		#region Implementation of ISerializable
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the attributes of this instance.
		/// </summary>
		/// <param name="information">A SerializationInfo holding the data.</param>
		/// <param name="context">A StreamingContext holding the requested serialization properties.</param>
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
		{
			// When there are no attributes, nothing is written, and the deserializing constructor
			// relies on that to detect the empty case.
			if (this.attributes != null && this.attributes.Keys.Count > 0)
			{
				string[,] attributesArray;
				int index = 0;
				// Each row holds one pair: column 0 is the key and column 1 is the value.
				attributesArray = new string[this.attributes.Keys.Count, 2];
				foreach (string attributeKey in this.attributes.Keys)
				{
					// Keys come back lowercased from StringDictionary, so the original casing is
					// not preserved across the call context.
					attributesArray[index, 0] = attributeKey;
					attributesArray[index, 1] = this.attributes[attributeKey];
					index++;
				}
				information.AddValue("attributes", attributesArray);
			}
		}
		#endregion
	}

	#endregion
}
