/*
 * Turns a TransformationProperty into a flat, serializable record with display text. A property
 * whose type is an AisPropertyType copies its settings and gets a data-type label and a
 * maximum-length text. Any other type is cast to AisDocumentType, and only the description, data
 * type and the two kind flags are filled in. Fields that are not written keep their initializers.
 */
using System;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation.Data{
  [Serializable]
  public class TransformationPropertyInformation {
    public TransformationPropertyInformation(){ }

    public TransformationPropertyInformation(TransformationProperty prop){
      Name = prop.Name;
      Caption = prop.Caption;

      if (prop.Type is AisPropertyType){
        AisPropertyType pt = prop.Type as AisPropertyType;

        // The label comes from GetTypeDisplayName, so a Single property gets an empty DataType.
        DataType = GetDisplayName(pt.ValueType);

        if (prop.IsOfType(AisType.String)){
          // A string property shows its limit below 100000, so 255 gives "255"; 100000 or more
          // gives "Not Set".
          MaxLength = pt.MaxLength < 100000 ? pt.MaxLength.ToString() : "Not Set";
        }
        else {
          MaxLength = "N/A";
        }
        ReadOnly = pt.ReadOnly;
        Required = pt.Required;
        Permanent = pt.Permanent;
        Nullable = pt.Nullable;
        ValueType = pt.ValueType;
        DefaultValue = pt.DefaultValue;
        PrimaryIdentity = pt.PrimaryIdentity;
        Identity = pt.Identity;
        IdentityProviderName = pt.IdentityProviderName;
        Description = pt.Description;
        IsDocument = false;
        IsProperty = true;
      }
      else {
        // The cast throws InvalidCastException when the type is neither kind. On this path,
        // ValueType keeps its default, Nullable stays true and MaxLength stays "Not Set".
        AisDocumentType pt = (AisDocumentType)prop.Type;
        IsDocument = true;
        DataType = GetDisplayName(AisType.Document);
        Description = pt.Description;
        IsProperty = false;
      }
    }

    private string GetDisplayName(AisType t){
      return GetTypeDisplayName(t);
    }

    /// <summary>
    /// Static so it can be used without an instance. Single, Unknown and any other value not listed
    /// return an empty string.
    /// </summary>
    public static string GetTypeDisplayName(AisType t){
      switch (t){
        case AisType.Document:
          return "Document";
        case AisType.DocumentCollection:
          return "Document Collection";
        case AisType.Binary:
          return "Binary";
        case AisType.Boolean:
          return "Boolean";
        case AisType.Byte:
          return "Byte";
        case AisType.DateTime:
          return "DateTime";
        case AisType.Decimal:
          return "Decimal";
        case AisType.Double:
          return "Double";
        case AisType.Guid:
          return "Guid";
        case AisType.Short:
          return "Short Integer";
        case AisType.Int:
          return "Integer";
        case AisType.Long:
          return "Long Integer";
        case AisType.String:
          return "String";
        default:
          return string.Empty;
      }
    }

    public bool ReadOnly;

    public bool Required;

    public bool Permanent;

    public object DefaultValue;

    public AisType ValueType;

    public bool IsDocument;

    public bool PrimaryIdentity;

    public bool Identity;

    /// <summary>
    /// These initializers are what a document property keeps, because that branch never assigns
    /// them.
    /// </summary>
    public bool Nullable = true;

    public string MaxLength = "Not Set";
    
    public string Name = string.Empty;

    public string DataType = string.Empty;
    
    public string Caption = string.Empty;

    public string IdentityProviderName = string.Empty;
    
    public string Description = string.Empty;

    public bool IsProperty = true;
  }
}
