/*
 * Remoting message sink that times the calls passing through it and publishes a record of each
 * through InstrumentationConfiguration's Dispatcher. The constructor clamps the requested filters
 * against the global settings. Each message re-reads the dispatcher, so Enable and Disable take
 * effect on the next call. When there is no dispatcher, or the call kind or level is filtered out,
 * the message goes straight to the next sink. Otherwise an entry is filled from the call message,
 * brackets the next sink's processing with BeginInvoke and EndInvoke, is completed from the return
 * message and is published.
 */
using System;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Instrumentation;
using System.Runtime.Remoting.Messaging;
using System.Collections;

namespace LANSANIA.Diagnostics.Instrumentation
{
	public class InstrumentationSink : IMessageSink
	{
		private IMessageSink    nextSink;
		private InstrumentationCalls calls;
		private InstrumentationLevel level;
		private Dispatcher      dispatcher;


		private void CheckConfiguration()
		{		
			dispatcher = InstrumentationConfiguration.Dispatcher;
		}

		public InstrumentationSink(IMessageSink nextSink, InstrumentationCalls calls, InstrumentationLevel level)
		{
			this.nextSink   = nextSink;
			// Keeps whichever of the requested and global values has the lower numeric value. The
			// global values are read only here, so later changes to them leave an existing sink
			// unchanged.
			this.calls      = (int)calls < (int)InstrumentationConfiguration.InstrumentationCalls ? calls : InstrumentationConfiguration.InstrumentationCalls;
            this.level      = (int)level < (int)InstrumentationConfiguration.InstrumentationLevel ? level : InstrumentationConfiguration.InstrumentationLevel;
			this.CheckConfiguration();
		}

		//
		//	IMessageSink Implementation
		//

		public IMessageSink NextSink
		{
			get { return this.nextSink; }
		}

		public IMessage SyncProcessMessage(IMessage msg)
		{
			this.CheckConfiguration();
			if (this.dispatcher == null || (this.calls & InstrumentationCalls.SynchronousMethodCalls) == InstrumentationCalls.None || this.level == InstrumentationLevel.None)
			{
				return this.nextSink.SyncProcessMessage(msg);
			}
			
			// Assumes every message is an IMethodMessage; any other message would make the cast
			// throw.
			IMethodMessage          mm    = (IMethodMessage) msg;
			InstrumentationEntry    ie	  = InstrumentationEntryFactory.CreateInstrumentationEntry(MethodType.Synchronous, mm.MethodName);

            // Argument details sit inside this branch, so they need both the MethodInfos and the
            // ArgumentInfos bits.
            if ((this.level & InstrumentationLevel.MethodInfos) != InstrumentationLevel.None)
			{
				GetAssemblyInfo(ie, mm);
				GetMethodInfo(ie, mm);

                if ((this.level & InstrumentationLevel.ArgumentInfos) != InstrumentationLevel.None)
				    GetArgumentInfos(ie, mm);
			}
			
			// Only the next sink's processing falls between BeginInvoke and EndInvoke; gathering
			// the details is not timed.
			ie.BeginInvoke();
			IMethodReturnMessage mrm = (IMethodReturnMessage) this.nextSink.SyncProcessMessage(msg);
			ie.EndInvoke();

            // Exception details and return details are exclusive. Out arguments are recorded only
            // when the ReturnValue bit is set as well.
            if (mrm.Exception != null)
			{
                if ((level & InstrumentationLevel.Exceptions) != InstrumentationLevel.None)
				    GetExceptionInfo(ie, mrm);
			}
			else
			{
                if ((this.level & InstrumentationLevel.ReturnValue) != InstrumentationLevel.None)
				{
					GetReturnValueInfo(ie, mrm);

                    if ((this.level & InstrumentationLevel.OutArgumentInfos) != InstrumentationLevel.None)
					GetOutArgumentInfos(ie, mrm);
				}
			}
			this.Logging(ie);

			return mrm;
		}

		public IMessageCtrl AsyncProcessMessage(IMessage message, IMessageSink replySink)
		{
			this.CheckConfiguration();
			if (this.dispatcher == null || (this.calls & InstrumentationCalls.ASynchronousMethodCalls) == InstrumentationCalls.None || this.level == InstrumentationLevel.None)
			{
				return this.nextSink.AsyncProcessMessage(message, replySink);
			}

			IMethodMessage          mm = (IMethodMessage) message;
			InstrumentationEntry    ie = InstrumentationEntryFactory.CreateInstrumentationEntry(MethodType.Asynchronous, mm.MethodName);

            if ((this.level & InstrumentationLevel.MethodInfos) != InstrumentationLevel.None)
			{
				GetAssemblyInfo(ie, mm);
				GetMethodInfo(ie, mm);

                if ((this.level & InstrumentationLevel.ArgumentInfos) != InstrumentationLevel.None)
					GetArgumentInfos(ie, mm);
			}

			// EndInvoke runs as soon as AsyncProcessMessage returns. The timing therefore covers
			// dispatching the call, not its completion, and no return or exception details are
			// recorded.
			ie.BeginInvoke();
			IMessageCtrl mc = this.nextSink.AsyncProcessMessage(message, replySink);
			ie.EndInvoke();
			this.Logging(ie);

			return mc;
		}

		[OneWay]
		private void Logging(InstrumentationEntry instrumentationEntry)
		{
			// Uses the dispatcher stored by the latest CheckConfiguration.
			this.dispatcher.Publish(instrumentationEntry);
		}

		#region GetInfoHelper

		private static void GetAssemblyInfo(InstrumentationEntry instrumentationEntry, IMethodMessage methodMessage)
		{
			string[] arr = methodMessage.TypeName.Split(',');
			instrumentationEntry.SetAssemblyInfos(arr[1].Trim(), arr[2].Trim(), arr[0].Trim());
		}

		private static void GetMethodInfo(InstrumentationEntry instrumentationEntry, IMethodMessage methodMessage)
		{
			instrumentationEntry.SetMethodInfos(methodMessage.ArgCount, GetMethodHint(methodMessage));
		}

		private static void GetArgumentInfos(InstrumentationEntry instrumentationEntry, IMethodMessage methodMessage)
		{
			string  outString = string.Empty;

			// Argument text is built only when the signature is a Type[] of the same length as
			// Args; otherwise an empty string is recorded. Example: (5, null) with (int, string)
			// gives "System.Int32 = 5; System.String = (null)".
			if (methodMessage.MethodSignature is Type[] && ((Type[]) methodMessage.MethodSignature).Length == methodMessage.Args.Length)
			{
				Type[]  mst = (Type[]) methodMessage.MethodSignature;

				for (int i = 0; i < mst.Length; i++)
				{
					if (i > 0)
						outString += "; ";

					outString += mst[i].FullName + " = " + (methodMessage.Args[i] == null ? "(null)" : methodMessage.Args[i].ToString());
				}
			}

			instrumentationEntry.SetMethodArgumentInfos(outString);
		}

		private static void GetReturnValueInfo(InstrumentationEntry instrumentationEntry, IMethodReturnMessage returnMessage)
		{
			// A null return value gives "N/A = (null)", and 42 gives "System.Int32 = 42".
			string ret = returnMessage.ReturnValue == null ? "N/A = (null)" : returnMessage.ReturnValue.GetType().Equals(typeof(void)) ? returnMessage.ReturnValue.GetType().FullName :  returnMessage.ReturnValue.GetType().FullName + " = " + returnMessage.ReturnValue.ToString();
			instrumentationEntry.SetReturnValue(ret);
		}

		private static void GetOutArgumentInfos(InstrumentationEntry instrumentationEntry, IMethodReturnMessage returnMessage)
		{
			string  outString = string.Empty;

			if (returnMessage.OutArgs != null)
				foreach (object o in returnMessage.OutArgs)
				{
					// Every piece is non-empty, so the separator goes before each piece after the
					// first.
					if (!outString.Equals(string.Empty))
						outString += "; ";
					outString += o == null ? "N/A = (null)" : o.GetType().FullName + " = " + o.ToString();
				}

			instrumentationEntry.SetOutArgumentInfos(outString);
		}

		private static void GetExceptionInfo(InstrumentationEntry instrumentationEntry, IMethodReturnMessage returnMessage)
		{
			string exceptionText = string.Empty;
			
			if (returnMessage.Exception != null)
			{
				exceptionText = GetExceptionMessage(returnMessage.Exception);
			}

			instrumentationEntry.SetExceptionInfo(exceptionText);
		}

		/// <summary>
		/// Turns member names into short hints. ".ctor" becomes "Constructor", and field accessors
		/// take the field name from InArgs[1]. Names ending in "Item" are kept whole, which must be
		/// checked before get_/set_ so "get_Item" survives. "get_Total" becomes "Total",
		/// "add_Changed" becomes "Changed+=" and "remove_Changed" becomes "Changed-=".
		/// </summary>
		private static string GetMethodHint(IMethodMessage methodMessage)
		{
			string ret = methodMessage.MethodName;

			switch (ret)
			{
				case ".ctor"		: return "Constructor";
				case "FieldGetter"  :
				case "FieldSetter"  : IMethodCallMessage message = (IMethodCallMessage) methodMessage; return (string) message.InArgs[1];
			}

			if (ret.EndsWith("Item"))
				return ret;

			if (ret.StartsWith("get_") || ret.StartsWith("set_"))
				return ret.Substring(4);

			if (ret.StartsWith("add_"))
				return ret.Substring(4) + "+=";

			if (ret.StartsWith("remove_"))
				return ret.Substring(7) + "-=";

			return ret;
		}

		/// <summary>
		/// Appends each exception of the inner chain in turn. On reaching the innermost one, it
		/// puts that message in front, so the text begins with the deepest exception's message.
		/// </summary>
		private static string GetExceptionMessage(Exception e)
		{
			Exception   ex      = e;
			string      message = "Exception Stack:" + Environment.NewLine;

			while (ex != null)
			{
				message += ex.Message + " (" + ex.GetType().ToString() + "); Source: " + ex.Source + "; Target: " + ex.TargetSite + "; StackTrace: " + Environment.NewLine + ex.StackTrace;
				if (ex.InnerException == null)
				{
					message = ex.Message + Environment.NewLine + message;
				}
				ex = ex.InnerException;
			}
			return message;
		}
		#endregion
	}
}
