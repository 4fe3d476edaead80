namespace LANSANIA.Diagnostics.Instrumentation
{
	#region references
	using System;
	using System.Diagnostics;
	using System.Threading;

	using LANSANIA.Diagnostics.Base;
	#endregion


	/// <summary>
	/// An entry containing instrumentation data from a current AppDomain.
	/// Call instrumentation on DateTime and store and retrieve all kind of Exceptions.
	/// </summary>
	
	[Serializable]
	public class InstrumentationEntry : DiagnosticsEntry
	{
		#region constants
		/// <summary>
		/// Written into Source by both public constructors so filters can select instrumentation
		/// entries.
		/// </summary>
		private const string source = @"Core Instrumentation";
		private const string notAvailable = "N/A";
		private const string noUser = "Unauthenticated";
		#endregion


		#region fields

		private string machineName		= null;
		private string appDomainName	= null;
		private int processID;
		private string processName		= null;
		private int threadID;
		private string threadName		= null;
		private int contextID;
		private string userName			= null;
		
		private string assemblyName		= null;
		/// <summary>
		/// The field name differs from the AssemblyVersion property; both refer to the same value.
		/// </summary>
		private string assembyVersion	= null;
		private string typeName			= null;
		
		private MethodType methodType;
		private int argCount;
		private string methodName		= null;
		private string methodHint		= null;
		
		private string methodSignature	= null;
		private string returnValue		= null;
		private string outSignature		= null;
		
		private DateTime beginInvoke	= DateTime.MinValue;
		private TimeSpan callDuration	= TimeSpan.Zero;
		
		private string exception		= null;
		#endregion


		#region properties

		/// <summary>
		/// Gets the name of the process's machine.
		/// </summary>

		public string MachineName
		{
			get
			{
				// Null fields are reported as empty strings or "N/A", so publishers never need
				// null checks.
				if (machineName != null)
					return machineName;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the friendly name of the AppDomain.
		/// </summary>

		public string AppDomainName
		{
			get
			{
				if (appDomainName != null)
					return appDomainName;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the processes system identifier.
		/// </summary>

		public int ProcessID
		{
			get { return processID; }
		}


		/// <summary>
		/// Gets the name the process user interface is presented with
		/// or the name of the executable file if the process is not running in the foreground.
		/// </summary>

		public string ProcessName
		{
			get
			{
				if (processName != null)
					return processName;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the identifier of the thread that created the entry.
		/// </summary>

		public int ThreadID
		{
			get { return threadID; }
		}


		/// <summary>
		/// Gets the name of the threadobject.
		/// </summary>

		public string ThreadName
		{
			get
			{
				if (threadName != null)
					return threadName;

				return notAvailable;
			}
		}


		/// <summary>
		/// Gets the ID of the current thread context.
		/// </summary>

		public int ContextID
		{
			get { return contextID; }
		}


		/// <summary>
		/// Gets the username from the current/calling thread principal.
		/// </summary>

		public string UserName
		{
			get
			{
				if (userName != null)
					return userName;

				return notAvailable;
			}
		}

		/// <summary>
		/// Gets the name of the target assembly.
		/// </summary>

		public string AssemblyName
		{
			get
			{
				if (assemblyName != null)
					return assemblyName;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the version of the target assembly. N/A if not available.
		/// </summary>

		public string AssemblyVersion
		{
			get
			{
				if (assembyVersion != null)
					return assembyVersion;

				return notAvailable;
			}
		}


		/// <summary>
		/// Gets the type name in which the target method is declared.
		/// </summary>

		public string TypeName
		{
			get
			{
				if (typeName != null)
					return typeName;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the number of method arguments.
		/// </summary>

		public int ArgumentCount
		{
			get { return argCount; }
		}


		/// <summary>
		/// Gets the method name of the target.
		/// </summary>

		public string MethodName
		{
			get
			{
				if (methodName != null)
					return methodName;

				return notAvailable;
			}
		}


		/// <summary>
		/// Gets a hint for the target method name. This is
		/// an additional property and some kind of generated
		/// interpretation for the method itself.
		/// </summary>
		/// <remarks>
		/// It is currently used for representing the property
		/// names for get_XXX and set_XXX properties to symbolize
		/// property accesses instead of method accesses.
		/// It may be left out.
		/// </remarks>

		public string MethodHint
		{
			get
			{
				if (methodHint != null)
					return methodHint;

				return string.Empty;
			}
		}
		

		/// <summary>
		/// Gets the method type of the target method.
		/// </summary>
		/// <value>A <see cref="MethodType"/>.</value>

		public MethodType MethodType
		{
			get { return methodType; }
		}


		/// <summary>
		/// Gets the calling arguments of the target method.
		/// </summary>

		public string Signature
		{
			get
			{
				if (methodSignature != null)
					return methodSignature;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the returnvalue of the target method.
		/// </summary>

		public string ReturnValue
		{
			get
			{
				if (returnValue != null)
					return returnValue;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the ref or out vars of the target method call.
		/// </summary>

		public string OutSignature
		{
			get
			{
				if (outSignature != null)
					return outSignature;

				return string.Empty;
			}
		}


		/// <summary>
		/// Gets the duration time, the target method call was executed within.
		/// </summary>

		public TimeSpan CallDuration
		{
			get { return callDuration; }
		}


		/// <summary>
		/// Gets an Exception's information that should occur during invocation.
		/// </summary>

		public string Exception
		{
			get
			{
				if (exception != null)
					return exception;

				return string.Empty;
			}
		}
		
		#endregion



		#region constructors

		/// <summary>
		/// Protected instance for use with deserialisation.
		/// </summary>
		
		protected InstrumentationEntry()
		{
		}


		/// <summary>
		/// Initializes a new <see cref="InstrumentationEntry"/> instance 
		/// with the given method type and fills the remaining properties from the current context.
		/// </summary>
		/// <param name="methodType">The <see cref="MethodType"/> of the target method.</param>
		/// <param name="methodName">The name of the target method.</param>
		
		public InstrumentationEntry(MethodType methodType, string methodName)
		{
			// Entry time is in UTC; the file publisher prints it without converting to local time.
			this.DateTime		= DateTime.UtcNow;
			this.methodType		= methodType;
			
			this.Source			= source;

			this.machineName	= Environment.MachineName;
			this.appDomainName	= AppDomain.CurrentDomain.FriendlyName;
			// Each call to GetCurrentProcess creates a new Process object, and neither object is
			// disposed.
			this.processID		= Process.GetCurrentProcess().Id;
			this.processName	= Process.GetCurrentProcess().ProcessName;
			// The thread's hash code is used as its ID, and the internal constructor compares
			// against that same value.
			this.threadID		= Thread.CurrentThread.GetHashCode();
			this.threadName		= Thread.CurrentThread.Name;
			this.contextID		= Thread.CurrentContext.ContextID;
			// An unauthenticated principal is logged as "Unauthenticated", while a missing name
			// elsewhere shows "N/A".
			this.userName		= Thread.CurrentPrincipal.Identity.IsAuthenticated ? Thread.CurrentPrincipal.Identity.Name : noUser;

			this.methodName		= methodName;
		}


		/// <summary>
		/// Initializes a new <see cref="InstrumentationEntry"/> instance with the given cross-process information
		/// and the given <see cref="MethodType"/> and MethodName.
		/// </summary>
		/// <param name="machineName">The name of the process's machine.</param>
		/// <param name="appDomainName">The friendly name of the AppDomain.</param>
		/// <param name="processID">The processes system identifier.</param>
		/// <param name="processName">The name the process user interface is presented with or the name of the executable file if the process is not running in the foreground.</param>
		/// <param name="threadID">The identifier of the calling thread.</param>
		/// <param name="threadName">The threads name.</param>
		/// <param name="contextID">The ID of the thread context.</param>
		/// <param name="userName">The username from the threads principal.</param>
		/// <param name="methodType">The <see cref="MethodType"/> of the target method.</param>
		/// <param name="methodName">The name of the target method.</param>
		
		internal InstrumentationEntry(
			string machineName,
			string appDomainName,
			int processID,
			string processName,
			int threadID,
			string threadName,
			int contextID,
			string userName,

			MethodType methodType,
			string methodName)
		{
			this.DateTime		= DateTime.UtcNow;
			this.methodType		= methodType;
			
			this.Source			= source;

			this.machineName	= machineName;
			this.appDomainName	= appDomainName;
			this.processID		= processID;
			this.processName	= processName;
			// The thread ID always comes from the current thread; the passed threadID is only used
			// for the comparison below.
			this.threadID		= Thread.CurrentThread.GetHashCode();

			// identify threadID and setup correct threadname(s)
			if (this.threadID.Equals(threadID))
			{
				this.threadName	= threadName;
				this.userName	= userName;
			}
			// last-ditch-effort: set new values
			else
			{
				this.threadName	= Thread.CurrentThread.Name;
				this.userName	= Thread.CurrentPrincipal.Identity.IsAuthenticated ? Thread.CurrentPrincipal.Identity.Name : noUser;
			}

			this.contextID		= contextID;

			this.methodName		= methodName;
		}
		#endregion

		

		#region methods

		/// <summary>
		/// Gets a human readable string representation of the current instrumentation entry.
		/// AppDomainName and MethodName or MethodHint are returned.
		/// </summary>

		public override string ToString()
		{
			// MethodHint, such as a property name, takes precedence over the raw method name when
			// it is set.
			return base.ToString() + ":" + this.appDomainName + ":" + (this.methodHint == null || this.methodHint.Equals(string.Empty) ? this.methodName : this.methodHint);
		}


		/// <summary>
		/// Sets the complete assembly information from the given target method.
		/// </summary>
		/// <param name="assemblyName">The assembly of the target method.</param>
		/// <param name="assemblyVersion">The version of the assembly of the target method.</param>
		/// <param name="typeName">The type name of the target method.</param>

		public void SetAssemblyInfos(string assemblyName, string assemblyVersion, string typeName)
		{
			this.assemblyName	= assemblyName;
			this.assembyVersion	= assemblyVersion;
			this.typeName		= typeName;
		}


		/// <summary>
		/// Sets the method specific information from the given target method.
		/// </summary>
		
		public void SetMethodInfos(int argCount, string methodHint)
		{
			this.argCount		= argCount;
			this.methodHint		= methodHint;
		}

		
		/// <summary>
		/// Sets the method argument information from the the given target method.
		/// </summary>
		/// <param name="argumentInfos">The given signature of the target method.</param>
		
		public void SetMethodArgumentInfos(string argumentInfos)
		{
			this.methodSignature = argumentInfos;
		}


		
		/// <summary>
		/// Sets the return information from the target method.
		/// </summary>
		/// <param name="returnValue">The return value as a serialized string value.</param>
		
		public void SetReturnValue(string returnValue)
		{
			this.returnValue = returnValue;
		}


		
		/// <summary>
		/// Sets ref and out parameter information from the target method.
		/// </summary>
		/// <param name="outArguments">ref and out arguments as a serialized string.</param>
		
		public void SetOutArgumentInfos(string outArguments)
		{
			this.outSignature = outArguments;
		}


		
		/// <summary>
		/// Sets an exception string as it occured when invoking the target method.
		/// </summary>
		/// <param name="exceptionInfo">An exception as a serialized string.</param>
		
		public void SetExceptionInfo(string exceptionInfo)
		{
			this.exception = exceptionInfo;
		}


		/// <summary>
		/// Begins a method invocation and opens the calltime measurement.
		/// </summary>

		public void BeginInvoke()
		{
			// Must be called before EndInvoke. Otherwise beginInvoke stays MinValue and the
			// duration is huge.
			beginInvoke = DateTime.UtcNow;
		}


		/// <summary>
		/// Ends a method invocation and closes the calltime measurement.
		/// </summary>
		
		public void EndInvoke()
		{
			// Measured with UtcNow, so resolution is limited by the system clock.
			callDuration = DateTime.UtcNow.Subtract(beginInvoke);
		}
		#endregion
	}
}
