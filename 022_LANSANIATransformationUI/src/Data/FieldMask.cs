using System;
using System.Collections;

namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// Defines a field mask.
	/// </summary>
	internal class FieldMask:ICloneable
	{
		/// <summary>
		/// The name of the field mask.
		/// </summary>
		public string Name = string.Empty;

		/// <summary>
		/// Sets how components of the field mask are defined.
		/// </summary>
		public ArrayList ComponentList;

		/// <summary>
		/// True if the field mask is the default field mask.
		/// </summary>
		public bool IsDefault = false;

		/// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public FieldMask()
		{
			ComponentList = new ArrayList();
		}

		/// <summary>
		/// Returns a typed collection of all field mask components.
		/// </summary>
		public FieldMaskComponent[] Components
		{
			get
			{
				// ComponentList is a public field and may be set to null; callers then get an
				// empty array.
				if(ComponentList == null)
				{
					return new FieldMaskComponent[0];
				}

				// Builds a new array on each call and throws InvalidCastException if any element
				// is not a FieldMaskComponent.
				return (FieldMaskComponent[])ComponentList.ToArray(
					typeof(FieldMaskComponent));
			}
		}

		/// <summary>
		/// Returns the component of the specified name.
		/// </summary>
		/// <param name="name">The name of the component to return.</param>
		public FieldMaskComponent GetComponent(string name)
		{
			foreach(FieldMaskComponent component in ComponentList)
			{
				// Case-sensitive comparison; the first match wins if names repeat.
				if(component.Name == name)
				{
					return component;
				}
			}

			return null;
		}

		#region ICloneable Members

		public object Clone()
		{
			FieldMask res = new FieldMask();
			res.Name = Name;
			// Shallow copy: both masks share the component objects, but adding or removing in one
			// list does not affect the other.
			res.ComponentList = ComponentList.Clone() as ArrayList;
			res.IsDefault = IsDefault;
			return res;
		}

		#endregion
	}
}
