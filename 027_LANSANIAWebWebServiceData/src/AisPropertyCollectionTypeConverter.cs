/*
 * Turns the adapter's property collection into the web service's serializable one. ConvertFrom
 * hands that adapter type to FromCoreType, which copies each property in order and maps its value
 * type by enum name. Nested documents and document collections go through their own converters;
 * any other source goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using LANSANIA.Adapter.Data;

namespace LANSANIA.Web.WebService.Data {

  public class AisPropertyCollectionTypeConverter : TypeConverter {
    
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
      if (typeof(LANSANIA.Adapter.Data.AisPropertyCollection).Equals(sourceType))
        return true;
      return base.CanConvertFrom(context, sourceType);
    }

    public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value) {
     
      LANSANIA.Adapter.Data.AisPropertyCollection coreCollection = value as LANSANIA.Adapter.Data.AisPropertyCollection;
      if (coreCollection != null)
        return FromCoreType(coreCollection);

      return base.ConvertFrom(context, culture, value);
    }

    internal static AisPropertyCollection FromCoreType(LANSANIA.Adapter.Data.AisPropertyCollection coreCollection) {
    
      AisPropertyCollection collection = new AisPropertyCollection();
      if (coreCollection == null)
        throw new ArgumentNullException("coreCollection");
    
      foreach (LANSANIA.Adapter.Data.AisProperty coreProperty in coreCollection) {
        AisProperty property = new AisProperty();
        property.Name = coreProperty.Name;
        // Matched by member name, so a core AisDocument value type becomes
        // AisPropertyValueType.AisDocument; a name with no counterpart here makes Enum.Parse throw
        // ArgumentException.
        property.Type = (AisPropertyValueType) Enum.Parse(typeof(AisPropertyValueType), coreProperty.ValueType.ToString());
        if (property.Type == AisPropertyValueType.AisDocument) {
          // The stored value must be a core AisDocument whenever the type says so, or the cast
          // throws InvalidCastException.
          property.Value = AisDocumentTypeConverter.FromCoreType((LANSANIA.Adapter.Data.AisDocument) coreProperty.Value);
        }
        else if (property.Type == AisPropertyValueType.AisDocumentCollection) {
          property.Value = AisDocumentCollectionTypeConverter.FromCoreType((LANSANIA.Adapter.Data.AisDocumentCollection) coreProperty.Value);
        }
        else {
          // Other values are assigned without conversion, so their runtime type must be one that
          // the XmlElement list on AisProperty.Value names.
          property.Value = coreProperty.Value;
        }

        collection.Add(property);
      }

      return collection;
    }
  }
}
