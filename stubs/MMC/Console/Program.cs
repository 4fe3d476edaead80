// Stands in for mmc.exe's start: loads the snap-in assembly named on the command line, creates
// the snap-in class (the SnapinBase carrying a SnapInAttribute) and opens the console window.
using System;
using System.Reflection;
using System.Windows.Forms;

using LANSANIA.MMC.Library;

namespace MMCConsole
{
	public static class Program
	{
		/// <summary>Creates the snap-in class of the assembly at the given path.</summary>
		public static SnapinBase CreateSnapin(string assemblyPath)
		{
			Assembly assembly = Assembly.LoadFrom(assemblyPath);
			foreach (Type type in assembly.GetTypes())
			{
				if (!type.IsAbstract && typeof(SnapinBase).IsAssignableFrom(type)
					&& Attribute.IsDefined(type, typeof(SnapInAttribute)))
					return (SnapinBase) Activator.CreateInstance(type);
			}
			throw new ArgumentException("No snap-in class in " + assemblyPath);
		}

		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: MMCConsole <snap-in assembly>");
				return 1;
			}
			Application.EnableVisualStyles();
			SnapinBase snapin = CreateSnapin(args[0]);
			ConsoleForm form = new ConsoleForm(snapin);
			snapin.Initialize(form);
			Application.Run(form);
			snapin.Dispose();
			return 0;
		}
	}
}
