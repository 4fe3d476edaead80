using System;
using System.IO;
using LANSANIA.Adapter.Integration;

[assembly: AisAssembly]

// A process of the test collaboration for the server's spooler to run (this assembly is copied beside the
// server): it leaves a mark in the server's working folder.
[Component("IdleProcess")]
public class IdleProcess : ProcessBase
{
	public IdleProcess(CollaborationBase collaboration) : base(collaboration) { }

	public override void Start()
	{
		File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "IdleProcess.ran"), Context.Name);
	}

	public override void Dispose() { }
}
