using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;

using LANSANIA.Branding;

namespace LANSANIA.MMC.Library
{

	/// <summary>
	/// Base for the icon lists. The Add methods in subclasses resolve icons by name and call
	/// AddIconCall with no null check, so it must be set before any Add.
	/// </summary>
	[ ComVisible (false) ]
	public abstract class IconList {
		//----------------------------------------------
		protected AddIcon addIcon;
		/// <summary>
		/// Framework callback that returns a default icon for a name. A result that is not an Icon
		/// is treated as not found.
		/// </summary>
		public AddIcon AddIconCall {
			set { addIcon = value; }
			get { return addIcon; }
		}
		//----------------------------------------------

		/// <summary>
		/// Gets an icon from additional DLLs
		/// </summary>
		/// <param name="iconName">The name of the icon to supply</param>
		internal Icon GetBrandingIcon(string iconName) {
			// A branding icon takes precedence over the framework's default icon with the same
			// name.
			return BrandingAccessorFactory.Current.GetIcon(iconName);
		}


		/// <summary>
		/// Holds all icons from IconList
		/// </summary>
		protected ArrayList items = new ArrayList ();

		public IconList () {
			items = new ArrayList ();
		}


		/// <summary>
		/// Removes item from Collection
		/// </summary>
		/// <param name="item">Item that gets removed</param>
		public void Remove (object item) {
			// Removes the first entry that Equals item; does nothing if it is absent.
			items.Remove (item);
		}


		/// <summary>
		/// Clears Collection
		/// </summary>
		public void Clear () {
			items.Clear ();
		}


		/// <summary>
		/// Indexer for IconList
		/// </summary>
		public object this [int Index] {
			get { return items [Index]; }
		}


		/// <summary>
		/// Count of Items in IconList Collection
		/// </summary>
		public int Count {
			get { return items.Count; }
		}
	}


	[ ComVisible (false) ]
	public class ResultIconList : IconList {


		/// <summary>
		/// Add a CombinedIcon to the Result View Icon List
		/// </summary>
		/// <param name="icon">Instance of CombinedIcon to be added</param>
		public void Add (CombinedIcon icon) {
			// Get icon from AdditionalIconDll registered in LANSANIA.BrandingAssemblies
			// additional icons from a different assembly overwrite stock icons
			icon.LargeIcon = GetBrandingIcon(icon.LargeIconName);

			// call framework to supply a default icon
			if (icon.LargeIcon == null) {
				icon.LargeIcon = addIcon (icon.LargeIconName) as Icon;
			}

			// use dummy icon if neither found
			if (icon.LargeIcon == null) {
				// If the callback has no dummy either, LargeIcon stays null and the icon is still
				// added.
				icon.LargeIcon = addIcon (CombinedIcon.largeDummy) as Icon;
			}

			// Get icon from AdditionalIconDll registered in LANSANIA.BrandingAssemblies
			// additional icons from a different assembly overwrite stock icons
			icon.SmallIcon = GetBrandingIcon(icon.SmallIconName);

			// call framework to supply a default icon
			if (icon.SmallIcon == null) {
				icon.SmallIcon = addIcon (icon.SmallIconName) as Icon;
			}

			// use dummy icon if neither found
			if (icon.SmallIcon == null) {
				icon.SmallIcon = addIcon (CombinedIcon.smallDummy) as Icon;
			}

			// Duplicates are not checked; adding the same icon twice lists it twice.
			items.Add (icon);
		}
	}


	/// <summary>
	/// The scope pane uses only small icons, so Add never sets LargeIcon here.
	/// </summary>
	[ ComVisible (false)]
	public class ScopeIconList : IconList {


		/// <summary>
		/// Add a CombinedIcon to the Scope View Icon List
		/// </summary>
		/// <param name="icon">Instance of CombinedIcon to be added</param>
		public void Add (CombinedIcon icon) {
			// Get icon from AdditionalIconDll registered in LANSANIA.BrandingAssemblies
			// additional icons from a different assembly overwrite stock icons
			icon.SmallIcon = GetBrandingIcon(icon.SmallIconName);

			// call framework to supply a default icon
			if (icon.SmallIcon == null) {
				icon.SmallIcon = addIcon (icon.SmallIconName) as Icon;
			}
			
			// use dummy icon if neither found
			if (icon.SmallIcon == null) {
				icon.SmallIcon = addIcon (CombinedIcon.smallDummy) as Icon;
			}

			items.Add (icon);
		}

	}


	/// <summary>
	/// Holds Informationen for a layoutbased small, large or combined Icon
	/// </summary>
	[ ComVisible (false) ]	
	public class SimpleIcon {
		//----------------------------------------------
		private Icon icon;
		public Icon Icon {
			get { return icon; }
			set { icon = value; }
		}
		//----------------------------------------------
		private string name;
		public string Name {
			get { return name; }
		}
		//----------------------------------------------
		private int index;
		/// <summary>
		/// value must be a boxed enum with an int underlying type. A non-enum makes Enum.GetName
		/// throw, and another underlying type makes the int cast throw.
		/// </summary>
		public SimpleIcon (object value, Icon icon) {
			name = Enum.GetName (value.GetType (), value);
			index = (int) value;
			this.icon = icon;
		}
		//----------------------------------------------
	}


	/// <summary>
	/// Holds Informationen for a combined Icon
	/// </summary>
	[ ComVisible (false) ]	
	public class CombinedIcon {
		//----------------------------------------------
		//Icon Names
		internal const string largeDummy = "Icon_Dummy_Medium";
		internal const string smallDummy = "Icon_Dummy_Small";
		private const string largeIconExt = "_Medium";
		private const string smallIconExt = "_Small";
		private const string prefix = "Icon_";
		//----------------------------------------------

		//----------------------------------------------
		private Icon smallIcon;
		internal Icon SmallIcon {
			set { smallIcon = value; }
			get { return smallIcon; }
		}
		//----------------------------------------------
		private Icon largeIcon;
		internal Icon LargeIcon {
			set { largeIcon = value; }
			get { return largeIcon; }
		}
		//----------------------------------------------

		//----------------------------------------------
		private string iconName;
		internal string LargeIconName {
			// Example: for enum member Folder the names are "Icon_Folder_Medium" and
			// "Icon_Folder_Small". An undefined value gives a null name and so "Icon__Medium".
			get { return prefix + iconName + largeIconExt; }
		}
		internal string SmallIconName {
			get { return prefix + iconName + smallIconExt; }
		}
		//----------------------------------------------
		
		//----------------------------------------------
		private int index;
		public int Index {
			get { return index; }
		}
		//----------------------------------------------


		//----------------------------------------------
		public CombinedIcon (object iconName) {
			// Index is the enum's numeric value, not the icon's position in an IconList. The same
			// enum rules as in SimpleIcon apply.
			this.iconName = Enum.GetName (iconName.GetType (), iconName);
			index = (int) iconName;
		}


	}
}
