/*
 * Holds a fixed copy of one property's definition taken from an AisPropertyType: caption, name,
 * the ReadOnly, Nullable, Required, Identity and PrimaryIdentity flags, the MaxLength limit,
 * default value, identity provider name, description and value kind. The constructor reads every
 * setting once into private fields, and each getter returns its field. Reassigning properties on
 * the source object later therefore does not change what this instance reports. There are no
 * setters, so the values stay fixed for the life of the object.
 */
using System;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation
{
    public class AisPropertyInformation
    {
        //-------------------------------------------------------
        private string caption;
        private string name;
        private bool readOnly;
        private bool nullable;
        private bool primaryIdentity;
        private bool identity;
        private bool required;
        /// <summary>
        /// Copied without checks, so whatever value the source holds, including zero or a negative
        /// number, passes through unchanged.
        /// </summary>
        private int maxLength;
        private object defaultValue;
        private string identityProviderName;
        private string description;
        /// <summary>
        /// The value kind; AisTypeHelper.GetAisType maps it to a runtime type and returns null for
        /// kinds it does not list.
        /// </summary>
        private LANSANIA.Adapter.Data.Definition.AisType valueType;

        //-------------------------------------------------------------
        public AisPropertyInformation(LANSANIA.Adapter.Data.Definition.AisPropertyType type)
        {
            // The type argument is dereferenced at once, so passing null throws
            // NullReferenceException before any field is set.
            this.caption = type.Caption;
            this.name = type.Name;
            this.readOnly = type.ReadOnly;
            this.nullable = type.Nullable;
            this.primaryIdentity = type.PrimaryIdentity;
            this.identity = type.Identity;
            this.identityProviderName = type.IdentityProviderName;
            this.description = type.Description;
            this.maxLength = type.MaxLength;
            // Only the reference is stored, so a mutable default value object is shared with the
            // source definition rather than duplicated.
            this.defaultValue = type.DefaultValue;
            this.required = type.Required;
            this.valueType =  type.ValueType;
        }

        //-------------------------------------------------------------
        public LANSANIA.Adapter.Data.Definition.AisType ValueType
        {
            get
            {
                return this.valueType;
            }
        }
        //-------------------------------------------------------------
        public string Description
        {
            get
            {
                return this.description;
            }
        }
        //-------------------------------------------------------------
        public string IdentityProviderName
        {
            get
            {
                return this.identityProviderName;
            }
        }

        //-------------------------------------------------------------
        public object DefaultValue
        {
            get
            {
                // Returns the same reference captured in the constructor, so callers receive the
                // shared object, not a copy.
                return this.defaultValue;
            }
        }
        //-------------------------------------------------------------
        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
        }
        //-------------------------------------------------------------
        public bool Required
        {
            get
            {
                return this.required;
            }
        }
        //-------------------------------------------------------------
        public bool Identity
        {
            get
            {
                return this.identity;
            }
        }
        //-------------------------------------------------------------
        public bool PrimaryIdentity
        {
            get
            {
                return this.primaryIdentity;
            }
        }
        //-------------------------------------------------------------
        public bool Nullable
        {
            get
            {
                return this.nullable;
            }
        }
        //-------------------------------------------------------------
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
        }
        //-------------------------------------------------------------
        public string Name
        {
            get
            {
                return this.name;
            }
        }
        //-------------------------------------------------------------
        public string Caption
        {
            get
            {
                return this.caption;
            }
        }
        //-------------------------------------------------------------
    }
}
