/*
 * Keeps a document's properties in an ordered list that accepts only exact AisProperty instances;
 * the typed members forward to the inherited list, which CollectionBase guards with the validation
 * override on add, insert, set and remove.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using LANSANIA.Web.WebService.Data;
using LANSANIA.Adapter.Data;

namespace LANSANIA.Web.WebService.Data {

  [Serializable, XmlType(Namespace = "http://vendor.example/products/AIS/v2.0")]
  public class AisPropertyCollection : CollectionBase {

    public AisPropertyCollection() {
    }
    
    public AisProperty this[int index] {
      get { return (AisProperty)List[index]; }
      set { List[index] = value; }
    }

    public int Add(AisProperty value) {
      return (List.Add(value));
    }

    public int IndexOf(AisProperty value) {
      return (List.IndexOf(value));
    }

    public void Insert(int index, AisProperty value) {
      List.Insert(index, value);
    }

    /// <summary>
    /// Matching is by reference, since AisProperty inherits Object.Equals; a value not in the list
    /// makes CollectionBase throw ArgumentException.
    /// </summary>
    public void Remove(AisProperty value) {
      List.Remove(value);
    }

    public bool Contains(AisProperty value) {
      return (List.Contains(value));
    }

    protected override void OnValidate(Object value) {
      if (value != null && value.GetType() != typeof(AisProperty))
        throw new ArgumentException("Value must be of type 'AisProperty'", "value");

      base.OnValidate(value);
    }
  }
}
