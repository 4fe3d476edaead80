/*
 * Holds process-wide static instrumentation settings and owns the one Dispatcher through which
 * entries are published. The static constructor reads the call and level filters from this class's
 * own InstrumentationSetting attribute. It also registers each InstrumentationPublisher attribute
 * in the publishers table, keyed by identifier. Enable creates the dispatcher from
 * DispatcherConfig and registers the stored publishers with it, and AddPublisher and
 * RemovePublisher keep the table and any live dispatcher in step. Disable removes the publishers
 * and drops the dispatcher, and the internal Dispatcher property returns null while disabled, so
 * sinks skip instrumentation.
 */
using System;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Instrumentation;
using System.IO;
using System.Reflection;
using System.Collections;

namespace LANSANIA.Diagnostics.Instrumentation
{

	[InstrumentationSetting(InstrumentationLevel.All, InstrumentationCalls.AllMethodCalls)]
	[InstrumentationPublisher("Core Instrumentation", "LANSANIA.Diagnostics.Instrumentation.Publishing.LogFilePublisher", "LANSANIA.Diagnostics",
		"<?xml version=\"1.0\" encoding=\"utf-16\"?>" +
		"<LogFilePublisherConfig xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
		"<Url>{LogPath}Instrumentation.log</Url><MaxFileSize>5242880</MaxFileSize><MaxFiles>7</MaxFiles>" +
		"<FlushAfterEntries>10</FlushAfterEntries><LogCompleteSignatures>false</LogCompleteSignatures></LogFilePublisherConfig>")]
	public sealed class InstrumentationConfiguration
	{
		static InstrumentationConfiguration()
		{
			// Read the InstrumentationSetting Attribute
			Attribute	attr	= Attribute.GetCustomAttribute(typeof(InstrumentationConfiguration), typeof(InstrumentationSettingAttribute));
			
			// Without the attribute, the field initializers' defaults stay in place, because
			// static field initializers run before this constructor body.
			if (attr != null)
			{
				instrumentationCalls  	= ((InstrumentationSettingAttribute)attr).InstrumentationCalls;
				instrumentationLevel	= ((InstrumentationSettingAttribute)attr).InstrumentationLevel;
			}

			// Read the InstrumentationPublisher Attributes
			Attribute[]	attrs	= Attribute.GetCustomAttributes(typeof(InstrumentationConfiguration), typeof(InstrumentationPublisherAttribute));
			
			foreach(Attribute a in attrs)
			{
				InstrumentationPublisherAttribute ipa = (InstrumentationPublisherAttribute) a;
				// Hashtable.Add throws on a duplicate key, so two publisher attributes with the
				// same identifier would make the type initializer fail.
				publishers.Add(ipa.PublisherEntry.Identifier, ipa.PublisherEntry);
			}
		}


		//******************************************************************
		// static Acccessors
		//******************************************************************

		private static InstrumentationCalls   instrumentationCalls = InstrumentationCalls.AllMethodCalls;
		private static InstrumentationLevel   instrumentationLevel = InstrumentationLevel.All;

		public static InstrumentationCalls InstrumentationCalls
		{
			set { instrumentationCalls = value; }
			get { return instrumentationCalls; }

		}

		public static InstrumentationLevel InstrumentationLevel
		{
			get { return instrumentationLevel; }
			set { instrumentationLevel = value; }
		}


		
		/// <summary>
		/// Read only by Enable, so a new value matters only if it is set before the dispatcher is
		/// created.
		/// </summary>
		private static string dispatcherConfig  = 
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>" + 
			"<DispatcherConfiguration xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" + 
			"<HostName>localhost</HostName><Port>9313</Port><Protocol>tcp</Protocol><Uri>Instrumentation.Dispatcher</Uri></DispatcherConfiguration>";

		private static Hashtable publishers     = new Hashtable();

		public static string DispatcherConfig
		{
            get { return dispatcherConfig; }
			set { dispatcherConfig = value; }
		}

		
		
		
		/// <summary>
		/// While false, ConfigurePublishers skips every entry flagged as a default publisher.
		/// </summary>
		private static bool useDefaultPublisher = false;
		/// <summary>
		/// Substituted for "{LogPath}" in a default publisher's configuration at registration time;
		/// with this value, "{LogPath}Instrumentation.log" becomes ".\Log\CoreInstrumentation.log".
		/// </summary>
		private static string logPath           = @".\Log\Core";

		public static bool UseDefaultPublisher
		{
			get { return useDefaultPublisher; }
			set { useDefaultPublisher = value; }
		}


		public static string LogPath
		{
			get { return logPath; }
			set { logPath = value; }
		}



		/// <summary>
		/// Acts only when no dispatcher exists, so repeated calls do nothing. The dispatcher must
		/// be assigned before ConfigurePublishers, which does nothing while it is null.
		/// </summary>
		public static void Enable()
		{
			if (dispatcher == null)
			{
				dispatcher      = DispatcherHost.InitializeDispatcher(dispatcherConfig);
				ConfigurePublishers();
				disabled		= false;
			}
		}

		/// <summary>
		/// Sets disabled first, so sinks read a null Dispatcher at once. It does not call ShutDown,
		/// and it keeps the publishers table, so a later Enable builds a new dispatcher and
		/// registers them again.
		/// </summary>
		public static void Disable()
		{
			disabled = true;
			if (dispatcher != null)
			{
				foreach (PublisherEntry pe in publishers.Values)
				{
					dispatcher.RemovePublisher(pe.Identifier);
				}
				dispatcher = null;
			}	
		}

		/// <summary>
		/// Leaves the disabled flag and the publishers table unchanged; a later Enable creates a
		/// fresh dispatcher.
		/// </summary>
		public static void ShutDownDispatcher()
		{
			if (dispatcher != null)
			{
				dispatcher.ShutDown();
				dispatcher = null;
			}
		}






		/// <summary>
		/// Replaces any entry with the same identifier, removing it from a live dispatcher too. The
		/// new entry is registered now if a dispatcher exists, or else at the next Enable. It is
		/// never flagged as a default publisher.
		/// </summary>
		public static void AddPublisher(string identifier, string typeName, string assemblyName, string configuration)
		{
			RemovePublisher(identifier);
			publishers.Add(identifier, new PublisherEntry(identifier, typeName, assemblyName, configuration));
			ConfigurePublishers();
		}

		public static void AddPublisher(string identifier, string typeName, string path, string assemblyName, string configuration)
		{
			RemovePublisher(identifier);
			publishers.Add(identifier, new PublisherEntry(identifier, typeName, path, assemblyName, configuration));
			ConfigurePublishers();
		}

		/// <summary>
		/// Hashtable.Remove ignores a missing key, so an unknown identifier is harmless.
		/// </summary>
		public static void RemovePublisher(string identifier)
		{
			if (dispatcher != null && dispatcher.ContainsPublisher(identifier))
			{
				dispatcher.RemovePublisher(identifier);
			}

			publishers.Remove(identifier);
		}

		/// <summary>
		/// Skips entries the dispatcher already contains, so calling this again registers only
		/// entries added since the last call.
		/// </summary>
		private static void ConfigurePublishers()
		{
			if (dispatcher != null)
			{
				foreach (PublisherEntry pe in publishers.Values)
				{
					if (!dispatcher.ContainsPublisher(pe.Identifier))
					{
						if (pe.IsDefaultPublisher)
						{
							// The substitution is written back into the entry, so later changes to
							// LogPath do not affect an entry that has already been registered.
							if (useDefaultPublisher)
								pe.configuration = pe.Configuration.Replace("{LogPath}", logPath);
							else
								continue;
						}
                            
						// With no assembly name, only the type name is passed, even if Path is
						// set. With an assembly but no path, the assembly overload is used, and
						// with both, the path overload.
						if (pe.AssemblyName == null)
							dispatcher.InitializePublisher(pe.Identifier, pe.TypeName, pe.Configuration);
						else if (pe.Path == null)
							dispatcher.InitializePublisher(pe.Identifier, pe.TypeName, pe.AssemblyName, pe.Configuration);
						else
							dispatcher.InitializePublisher(pe.Identifier, pe.TypeName, pe.Path, pe.AssemblyName, pe.Configuration);
					}
				}
			}
		}

		 static private Dispatcher dispatcher;
		 static private bool disabled;
			 
		 /// <summary>
		 /// Returns null when disabled, and also before Enable or after Disable or
		 /// ShutDownDispatcher, when the field itself is null.
		 /// </summary>
		 internal static Dispatcher Dispatcher
		 {
			 get  
			 {			
				if (!disabled)
					return dispatcher;

				return null;
			 }
		}
   }
}
