/*
 * Exposes two string attributes whose getters cast the base AisDocument indexer entry and whose
 * setters assign that entry's Value, keyed by the property's own name.
 */
using System;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Server.Extension.EventLogging
{
	[Serializable()]
	[LANSANIA.Adapter.AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	public class LogEntryAttributeDocument : AisDocument
	{
		public AisString AttributeName
		{
			get { return (AisString)this["AttributeName"]; }
			set { this["AttributeName"].Value = value; }
		}
		public AisString AttributeValue
		{
			get { return (AisString)this["AttributeValue"]; }
			set { this["AttributeValue"].Value = value; }
		}
	}
}
