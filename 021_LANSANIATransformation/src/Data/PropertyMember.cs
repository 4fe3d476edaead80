/*
 * Int enum numbering seven members from 0 to 6, so a default value means IdentityProviderName.
 */
using System;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>PropertyMember</summary>
    public enum PropertyMember : int
    {
        IdentityProviderName = 0,

        Name = 1,

        MaxLength = 2,

        ReadOnly = 3,

        Required = 4,

        Updated = 5,

        ValueType = 6
    }
}
