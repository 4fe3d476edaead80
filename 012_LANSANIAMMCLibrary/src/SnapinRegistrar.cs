/*
 * Registers or unregisters snap-ins by walking the assemblies loaded in the current application
 * domain and handing each one to a new SnapReg. SnapinRegInfo and SnapinAboutRegistration are
 * plain field holders that pair a type or a GUID string with its snap-in or about attribute.
 */
using System;
using System.Configuration.Install;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;


namespace LANSANIA.MMC.Library {
	//debeloper/installer helper class used to register all snapins in the current directory
	//without using the global assembly cache.
    [SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "P/Invoke declarations should be audited for correct use of SetLastError")]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "AttributeUsageAttribute specified and tests executed before warning was identified")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "MyClass is instantiated through P/Invoke")]
	internal class SnapinRegistrar
	{
		//----------------------------------------------------------------------------
		public static void Register () {
			// Only assemblies already loaded when this runs are visited; an assembly loaded later
			// is not registered by this call.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Register (assembly);
			}
		}


		//----------------------------------------------------------------------------
		public static void Register (Assembly assembly) {
			// Each call uses its own SnapReg instance. The overloads that take an Assembly can be
			// called directly to handle a single assembly.
			SnapReg snapreg = new SnapReg ();
			snapreg.Register (assembly);
		}


		//----------------------------------------------------------------------------
		public static void UnRegister (){
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				UnRegister (assembly);
			}
		}


		//----------------------------------------------------------------------------
		public static void UnRegister (Assembly assembly) {
			// Mirrors Register: a new SnapReg instance per assembly, this time calling its
			// UnRegister.
			SnapReg snapreg = new SnapReg ();
			snapreg.UnRegister (assembly);
		}
		
	}






    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "MyClass is instantiated through P/Invoke")]
	internal class SnapinRegInfo
	{
		/// <summary>
		/// Every field is public and set from outside, and the GUID is kept as a string, not as a
		/// Guid.
		/// </summary>
		public Type fSnapinType; 
		public String fGUID; 
		public SnapInAttribute fAttrib;
		public SnapinAboutRegistration fAboutReg;
	}



    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "MyClass is instantiated through P/Invoke")]
	internal class SnapinAboutRegistration
	{
		public String fGUID;
		public AboutSnapInAttribute fAboutAttrib;
	}

}
