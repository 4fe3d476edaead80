using System;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace LANSANIA.Diagnostics.Instrumentation
{
	/// <summary>
	/// The context property that the <see cref="InstrumentationAttribute"/> adds to a new context;
	/// it puts an <see cref="InstrumentationSink"/> with the attribute's calls and level in front
	/// of the context's server sinks.
	/// </summary>
	public class ServerContextSink : IContextProperty, IContributeServerContextSink
	{
		private InstrumentationCalls calls;
		private InstrumentationLevel level;

		public ServerContextSink(InstrumentationCalls calls, InstrumentationLevel level)
		{
			this.calls = calls;
			this.level = level;
		}

		public string Name
		{
			get { return "ServerContextSink"; }
		}

		public bool IsNewContextOK(Context newCtx)
		{
			return true;
		}

		public void Freeze(Context newContext)
		{
		}

		public IMessageSink GetServerContextSink(IMessageSink nextSink)
		{
			return new InstrumentationSink(nextSink, calls, level);
		}
	}
}
