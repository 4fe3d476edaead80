/*
 * Presents a product record as typed properties over the base document's string-keyed indexer:
 * each getter casts the stored field to its wrapper type and each setter assigns through that
 * field's Value. ProductID has a getter only and carries AisIdentity(true), while Name,
 * Description and Unit carry a MaxLength of 50.
 */
using System;
using System.Xml.Serialization;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;

namespace BackOffice.Adapter.Entities.Product
{
	[Serializable]
    public class ProductDocument : AisDocument
    {
        [AisIdentity( true )]
        public AisInt ProductID
        {
            // The cast is checked only at run time: a field of another type stored under this key
            // throws InvalidCastException here.
            get { return (AisInt)this[ "ProductID" ]; }
        }

        [AisProperty( MaxLength=50 )]
        public AisString Name
        {
            get { return (AisString)this[ "Name" ]; }
            set { this[ "Name" ].Value = value; }
        }

        public AisDecimal UnitPrice
        {
            get { return (AisDecimal)this[ "UnitPrice" ]; }
            set { this[ "UnitPrice" ].Value = value; }
        }

        public AisBoolean Status
        {
            get { return (AisBoolean)this[ "Status" ]; }
            set { this[ "Status" ].Value = value; }
        }

        public AisDateTime ModifyDate
        {
            get { return (AisDateTime)this[ "ModifyDate" ]; }
            set { this[ "ModifyDate" ].Value = value; }
        }

        [AisProperty( MaxLength=50 )]
        public AisString Description
        {
            get { return (AisString)this[ "Description" ]; }
            set { this[ "Description" ].Value = value; }
        }

        [AisProperty( MaxLength=50 )]
        public AisString Unit
        {
            get { return (AisString)this[ "Unit" ]; }
            set { this[ "Unit" ].Value = value; }
        }
    }
}
