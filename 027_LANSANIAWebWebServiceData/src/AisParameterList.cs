/*
 * Keeps parameter definitions in an ordered list that accepts only exact AisParameterDefinition
 * instances; each typed member forwards to the inherited list, and CollectionBase runs the
 * validation override before adds, inserts, sets and removes.
 */
using System;
using System.Collections;

namespace LANSANIA.Web.WebService.Data {

  [Serializable]
  public class AisParameterList : CollectionBase {

    public AisParameterList() {
    }

    public AisParameterDefinition this[int index] {
      get { return (AisParameterDefinition)List[index]; }
      set { List[index] = value; }
    }
    
    public int Add(AisParameterDefinition value) {
      return (List.Add(value));
    }

    public int IndexOf(AisParameterDefinition value) {
      return (List.IndexOf(value));
    }

    public void Insert(int index, AisParameterDefinition value) {
      List.Insert(index, value);
    }

    public void Remove(AisParameterDefinition value) {
      List.Remove(value);
    }

    public bool Contains(AisParameterDefinition value) {
      return (List.Contains(value));
    }

    /// <summary>
    /// Subclasses fail the exact type test; null passes it, but base.OnValidate then throws
    /// ArgumentNullException.
    /// </summary>
    protected override void OnValidate(Object value) {
      if (value != null && value.GetType() != typeof(AisParameterDefinition))
        throw new ArgumentException("Value must be of type 'AisParameterDefinition'", "value");

      base.OnValidate(value);
    }
  }
}
