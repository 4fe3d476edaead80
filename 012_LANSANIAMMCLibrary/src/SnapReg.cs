/*
 * Registers the snap-in classes of an assembly with the console and removes them again. GetSnapins
 * builds the list both methods walk: one entry per class carrying both a SnapInAttribute and a
 * GuidAttribute, paired with an about class whose AboutSnapInAttribute names it. Register writes
 * one HKLM key per entry, and UnRegister deletes that same key tree.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// Enters the snap-ins of an assembly (classes carrying a SnapInAttribute and a Guid) in the
	/// console's registry list, HKLM\Software\Microsoft\MMC\SnapIns\{guid}, with the GUID of their
	/// SnapInAbout class; UnRegister removes them.
	/// </summary>
	internal class SnapReg
	{
		/// <summary>
		/// The snap-in key is this path plus the GUID in braces; GuidAttribute.Value gives the bare
		/// GUID text.
		/// </summary>
		private const string SnapInsKey = @"Software\Microsoft\MMC\SnapIns";

		public void Register(Assembly assembly)
		{
			foreach (SnapinRegInfo info in GetSnapins(assembly))
			{
				// CreateSubKey also opens an existing key, so registering again overwrites the
				// values in place.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SnapInsKey + "\\{" + info.fGUID + "}"))
				{
					key.SetValue("NameString", info.fAttrib.Name);
					key.SetValue("Provider", info.fAttrib.Provider);
					key.SetValue("Version", info.fAttrib.Version);
					if (info.fAboutReg != null)
						key.SetValue("About", "{" + info.fAboutReg.fGUID + "}");
					// The empty StandAlone subkey marks the snap-in by its presence alone; Close
					// releases its handle at once.
					if (info.fAttrib.StandAlone)
						key.CreateSubKey("StandAlone").Close();
				}
			}
		}

		public void UnRegister(Assembly assembly)
		{
			foreach (SnapinRegInfo info in GetSnapins(assembly))
				Registry.LocalMachine.DeleteSubKeyTree(SnapInsKey + "\\{" + info.fGUID + "}", false);
		}

		private static System.Collections.ArrayList GetSnapins(Assembly assembly)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			foreach (Type type in assembly.GetTypes())
			{
				SnapInAttribute attrib = Attribute.GetCustomAttribute(type, typeof(SnapInAttribute)) as SnapInAttribute;
				GuidAttribute guid = Attribute.GetCustomAttribute(type, typeof(GuidAttribute)) as GuidAttribute;
				if (attrib == null || guid == null)
					continue;
				SnapinRegInfo info = new SnapinRegInfo();
				info.fSnapinType = type;
				info.fGUID = guid.Value;
				info.fAttrib = attrib;
				// Every type is scanned again for each snap-in; if several about classes name it,
				// the last one found is kept.
				foreach (Type aboutType in assembly.GetTypes())
				{
					AboutSnapInAttribute about = Attribute.GetCustomAttribute(aboutType, typeof(AboutSnapInAttribute)) as AboutSnapInAttribute;
					GuidAttribute aboutGuid = Attribute.GetCustomAttribute(aboutType, typeof(GuidAttribute)) as GuidAttribute;
					if (about != null && aboutGuid != null && about.SnapinType == type)
					{
						info.fAboutReg = new SnapinAboutRegistration();
						info.fAboutReg.fGUID = aboutGuid.Value;
						info.fAboutReg.fAboutAttrib = about;
					}
				}
				list.Add(info);
			}
			return list;
		}
	}
}
