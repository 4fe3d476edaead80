/*
 * Exposes a product record as typed properties over the base document's name-keyed indexer, where
 * each accessor reads or writes the Value of the field keyed by its own property name and casts on
 * read.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;

namespace FrontOffice.Adapter.Entities.Product
{
    [Serializable()]
    public class ProductDocument : AisDocument
    {
        [AisIdentity(true)]
        public int ProductID
        {
            // There is no setter, and unboxing to int throws if the stored value is null or not a
            // boxed int.
            get { return (int)this["ProductID"].Value; }
        }

        [AisProperty(MaxLength = 50)]
        public string Name
        {
            get { return (string)this["Name"].Value; }
            set { this["Name"].Value = value; }
        }

        public decimal ReferencePrice
        {
            // The stored value must be exactly a boxed decimal, because a boxed double or int
            // fails this cast.
            get { return (decimal)this["ReferencePrice"].Value; }
            set { this["ReferencePrice"].Value = value; }
        }

        public bool Status
        {
            get { return (bool)this["Status"].Value; }
            set { this["Status"].Value = value; }
        }

        [AisProperty(MaxLength = 50)]
        public string Description
        {
            get { return (string)this["Description"].Value; }
            set { this["Description"].Value = value; }
        }

        [AisProperty(MaxLength = 50)]
        public string Unit
        {
            get { return (string)this["Unit"].Value; }
            set { this["Unit"].Value = value; }
        }
    }
}
