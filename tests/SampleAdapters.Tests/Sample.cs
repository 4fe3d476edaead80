using System;
using System.Diagnostics;
using System.IO;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Models;

namespace SampleAdapters.Tests
{
	/// <summary>
	/// The two sample databases, made by the adapters' db/create.sh in a temporary folder, and
	/// the components created as the server creates them: ctor(parent), then its 017 info's context.
	/// </summary>
	static class Sample
	{
		static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Sample).Assembly.Location), "../../../.."));

		public static string Databases()
		{
			string dir = Path.Combine(Path.GetTempPath(), "sampledb-" + Guid.NewGuid().ToString("N"));
			foreach (string script in new[] { "029_BackOfficeAdapter/db/create.sh", "030_FrontOfficeAdapter/db/create.sh" })
			{
				Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Root, script) + "\" \"" + dir + "\"") { UseShellExecute = false });
				p.WaitForExit();
				if (p.ExitCode != 0) throw new ApplicationException(script + " failed");
			}
			return dir;
		}

		/// <summary>Creates the component, sets it as the info's reference and gives it the info's context.</summary>
		public static T Add<T>(DocumentCollectionBase infos, DocumentBase info, string name, Func<T> create) where T : ComponentBase
		{
			info.Name = name;
			if (infos != null) infos.Add(info);
			T component = create();
			info.Reference = component;
			component.Context = info.Context;
			return component;
		}

		public static BackOffice.Adapter.BackOfficeAdapter BackOffice(string dir, out ApplicationInfo app)
		{
			app = new ApplicationInfo();
			return Add(null, app, "BackOfficeAdapter", () => Configure(new BackOffice.Adapter.BackOfficeAdapter(new CollaborationBase()),
				new BackOffice.Adapter.AdapterConfig { MdbPath = Path.Combine(dir, "BackOffice.db") }));
		}

		public static FrontOffice.Adapter.FrontOfficeAdapter FrontOffice(string dir, out ApplicationInfo app)
		{
			app = new ApplicationInfo();
			return Add(null, app, "FrontOfficeAdapter", () => Configure(new FrontOffice.Adapter.FrontOfficeAdapter(new CollaborationBase()),
				new FrontOffice.Adapter.AdapterConfig { MdbPath = Path.Combine(dir, "FrontOffice.db") }));
		}

		/// <summary>Sets a property as a transformation does: the value, marked as updated.</summary>
		public static AisDocument Set(AisDocument doc, params object[] pairs)
		{
			for (int i = 0; i < pairs.Length; i += 2)
			{
				doc[(string)pairs[i]].Value = pairs[i + 1];
				doc[(string)pairs[i]].Updated = true;
			}
			return doc;
		}

		static T Configure<T>(T adapter, object config) where T : AdapterBase
		{
			((IConfiguration)adapter).ApplyConfiguration(config);
			return adapter;
		}
	}
}
