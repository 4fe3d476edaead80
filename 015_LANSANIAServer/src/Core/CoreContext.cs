/*
 * Builds the runtime context for one server instance. It takes a given log manager or creates one,
 * resolves the framework and configuration root folders, and turns marker files beside the
 * binaries into advanced-setting flags. Most path methods then build their answers from
 * frameworkPath, frameworkBinaryPath or serverConfigRootPath, which only the constructor sets. A
 * Rijndael cipher, whose key and IV come from the serializeOptions array, encrypts and decrypts
 * configuration strings, and any failing step returns the input unchanged.
 */
namespace LANSANIA.Server.Core
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Security.Cryptography;

	using LANSANIA.Diagnostics;
	using LANSANIA.Diagnostics.Base;
	using LANSANIA.Diagnostics.Logging;
	using LANSANIA.Diagnostics.Logging.Publishing;

	/// <summary>
	/// Klasse Kapselt alle Kernel Parameter und Konfigurations Dateien
	/// </summary>
	public class CoreContext 
	{
		#region Static Pathes and File names

		/// <summary>
		/// The names below are relative. The path methods combine them with serverConfigRootPath,
		/// with a collaboration's folder, or with FrameworkPath in the case of webServiceDir.
		/// </summary>
		private const string tempDir = "Temp";

		private const string assembliesDir = "Assemblies";
		private const string collaborationsAssembliesDir = "CollaborationAssemblies";
		private const string applicationsAssembliesDir = "ApplicationAssemblies";
		
		private const string collaborationsDir = "Collaborations";
		private const string transformationsDir = "Transformations";
		private const string extensionsDir = "Extensions";
		private const string correlationsDir = "Correlations";

		private const string servicesDir = "Services";
		private const string schedulesDir = "Schedules";
		private const string logsDir = "Logs";
		
		private const string webServiceDir = "WebService";

		private const string serverFile = "Server.xml";
		private const string brandingFile = "Branding.xml";

		private const string eventLogFile = "Eventlog.bin";
		private const string errorLogFile = "Errors.log";

		private const string assembliesFile = "Assemblies.xml";

		private const string historyFile = "History.xml";

		#endregion


		#region Fields

		/// <summary>
		/// Hier befindet sich AIS.server.exe
		/// </summary>
		private string frameworkBinaryPath;

		/// <summary>
		/// Hier befindet sich AIS
		/// </summary>
		private string frameworkPath;

		/// <summary>
		/// Flags are added only in the constructor, from marker files found in frameworkBinaryPath.
		/// EncryptConfiguration reads DONTENCRYPT from here.
		/// </summary>
		private readonly AdvancedSettings advancedSettings;

		private readonly LogManager logManager;

		private readonly CoreExecutionInfo coreExecutionInfo;
		
		/// <summary>
		/// Created last in the constructor. It supplies the legal key size and the IV length, and
		/// it builds the encryptor and decryptor. Key and IV are passed in on every call, so the
		/// instance's own generated key is not used.
		/// </summary>
		private System.Security.Cryptography.SymmetricAlgorithm cryptoService = null;

		/// <summary>
		/// Absolute root for configuration, logs, temp files, assemblies and collaborations. The
		/// constructor resolves it and creates it on disk.
		/// </summary>
		private string serverConfigRootPath;

		private string collaborationDefaultName = "Default";

		/// <summary>
		/// key of config files
		/// </summary>
		private uint[] serializeOptions = new uint[] { 0u, 0u, 0u, 0u }; // KEY_PLACEHOLDER

		/// <summary>
		/// Builds a string with one character per element. Each element is shifted right by a
		/// counter that starts at 0 and grows by one per element.
		/// </summary>
		private string GetSerializeOptions()
		{
			StringBuilder temp = new StringBuilder(serializeOptions.Length);

			byte shift = 0;

			foreach(uint marker in serializeOptions)
			{
				// The counter goes back to 0 after it reaches 23, so shifts stay within 0 to 23.
				// With four elements the shifts are 0, 1, 2 and 3.
				int current = shift >= 23 ? 0 : shift;

				shift = (byte) (shift >= 23 ? 0 : shift + 1);

				// The cast to Char keeps only the low 16 bits of the shifted value.
				temp.Append((Char) (marker >> current));
			}

			return temp.ToString();
		}

		#endregion


		#region Constructor

		/// <summary>
		/// Passes null so the other constructor builds its own log manager from the execution info.
		/// </summary>
		public CoreContext(CoreExecutionInfo coreExecutionInfo) : this(coreExecutionInfo, null) 
		{
		}

		public CoreContext(CoreExecutionInfo coreExecutionInfo, LogManager logManager)
		{
			// The assembly location serves as the fallback binary folder and as the base for the
			// configuration root.
			Assembly executingAssembly = Assembly.GetExecutingAssembly();

			this.coreExecutionInfo = coreExecutionInfo;

			// publishing
			if (logManager == null) 
			{
				// publishing external ?
				if (this.coreExecutionInfo.UseExternalDispatcher && this.coreExecutionInfo.ExternalDispatcher != null && this.coreExecutionInfo.ExternalDispatcher.Length > 0)
				{
          // Used only when the external-dispatcher flag is set and a non-empty dispatcher is
          // named. Exactly one publisher is added, described entirely by the execution info.
          this.logManager = new LogManager(this.coreExecutionInfo.ExternalDispatcher);
          this.logManager.AddPublisher(this.coreExecutionInfo.ExternalPublisherName,
            this.coreExecutionInfo.ExternalPublisherType, this.coreExecutionInfo.ExternalPublisherAssembly,
            this.coreExecutionInfo.ExternalPublisherConfig);
				}
				// publishing to central dispatcher
				else
				{
					// Otherwise logging goes to a central dispatcher, named after the instance.
					DispatcherConfiguration dispatcherConfiguration = new DispatcherConfiguration();
					dispatcherConfiguration.ApplicationName = this.coreExecutionInfo.InstanceName;

					// The schema is compared after lowering its case. "tcp" connects to localhost
					// on DispatcherPort. Any schema other than tcp or pipe throws and aborts
					// construction.
					if(this.coreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
					{
						dispatcherConfiguration.HostName = "localhost";
						dispatcherConfiguration.Port = this.coreExecutionInfo.DispatcherPort;
					}
					else if(this.coreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
					{
					}
					else
					{
						throw new System.NotSupportedException(string.Format("Channel {0} not yet supported", CoreExecutionInfo.ChannelSchema));
					}
					
					this.logManager = new LogManager(dispatcherConfiguration.GetConfiguration());
				}

				// Only a manager created here gets the AppDomain name as its source. A manager
				// passed in keeps its own source.
				this.logManager.Source = System.AppDomain.CurrentDomain.FriendlyName;
			}
			else 
			{
				this.logManager = logManager;
			}

			// Create Log file first !!!
			if(Directory.Exists(this.coreExecutionInfo.ServerRootPath))
			{
				// ServerRootPath is taken only if that directory exists. Otherwise the executing
				// assembly's folder is used. Either way the framework path is its parent, so a
				// binary folder X\bin gives X.
				this.frameworkBinaryPath = this.coreExecutionInfo.ServerRootPath;
				this.frameworkPath = Directory.GetParent(this.frameworkBinaryPath).FullName;
			}
			else
			{
				this.frameworkBinaryPath = Path.GetDirectoryName(executingAssembly.Location);
				this.frameworkPath = Directory.GetParent(this.frameworkBinaryPath).FullName;
			}

		
			LogManager.Append("AIS Core Context created");
			// Creates FrameworkPath\bin\Log before any file publisher is added below.
			Directory.CreateDirectory(FrameworkLogFilePath);

			// add additional publishing LogFile
      string fullFilename;

      // Each option is switched on by an empty marker file named after the enum member's text. A
      // file named BASELOG in the binary folder adds a base log under Log\Base. This is
      // independent of DEBUG and TRACE.
      if (File.Exists(Path.Combine(this.frameworkBinaryPath, AdvancedSettings.BASELOG.ToString())))
			{
				fullFilename = Path.Combine(FrameworkLogFilePath, "Base", this.coreExecutionInfo.InstanceName + ".Core.Base.log");
				
				LANSANIA.Diagnostics.CorePublishing.LogFilePublisherConfig publisherConfiguration = new LANSANIA.Diagnostics.CorePublishing.LogFilePublisherConfig();
				publisherConfiguration.Url = fullFilename;
				Type logFilePublisherType = typeof(LANSANIA.Diagnostics.CorePublishing.LogFilePublisher);

				this.logManager.AddPublisher("BaseLog",
					logFilePublisherType.ToString(), 
					logFilePublisherType.Assembly.FullName,
					publisherConfiguration.GetConfiguration());

				this.logManager.Append(LogLevel.Information, "Set Option for AdvancedSettings.BASELOG  and starting Core.Base.log", LogCategory);

				this.advancedSettings |= AdvancedSettings.BASELOG;
			}

			// DEBUG and TRACE exclude each other. When both marker files exist, only the debug log
			// is added and only DEBUG is set. Both logs pass every level through LogLevel.All.
			if (File.Exists(Path.Combine(this.frameworkBinaryPath, AdvancedSettings.DEBUG.ToString())))
			{
        fullFilename = Path.Combine(FrameworkLogFilePath, "Debug", this.coreExecutionInfo.InstanceName + ".Core.Debug.log");
				
				LogFilePublisherConfig publisherConfiguration = new LogFilePublisherConfig();
				publisherConfiguration.Url = fullFilename;
				publisherConfiguration.LevelFilter = LogLevel.All;
				Type logFilePublisherType = typeof(LogFilePublisher);

				this.logManager.AddPublisher("DebugLog",
					logFilePublisherType.ToString(), 
					logFilePublisherType.Assembly.FullName,
					publisherConfiguration.GetConfiguration());

				this.logManager.Append(LogLevel.Information, "Set Option for AdvancedSettings.DEBUG  and starting Core.Debug.log", LogCategory);

				this.advancedSettings |= AdvancedSettings.DEBUG;
			}
			else if (File.Exists(Path.Combine(this.frameworkBinaryPath, AdvancedSettings.TRACE.ToString())))
			{
        fullFilename = Path.Combine(FrameworkLogFilePath, "Trace", this.coreExecutionInfo.InstanceName + ".Core.Trace.log");
				
				LogFilePublisherConfig publisherConfiguration = new LogFilePublisherConfig();
				publisherConfiguration.Url = fullFilename;
				publisherConfiguration.LevelFilter = LogLevel.All;
				Type logFilePublisherType = typeof(LogFilePublisher);

				this.logManager.AddPublisher("TraceLog",
					logFilePublisherType.ToString(), 
					logFilePublisherType.Assembly.FullName,
					publisherConfiguration.GetConfiguration());

				this.logManager.Append(LogLevel.Information, "Set Option for AdvancedSettings.TRACE  and starting Core.Trace.log", LogCategory);

				this.advancedSettings |= AdvancedSettings.TRACE;
			}

			// Logged after the file publishers are registered, so the message also reaches any log
			// file just added.
			this.logManager.Append(LogLevel.Information, string.Format("Set AIS Core Framework path to {0}", this.FrameworkPath), LogCategory);
			
			// DONTENCRYPT only stops EncryptConfiguration. DecryptConfiguration still decrypts any
			// text that does not start with "<?xml".
			if (File.Exists(Path.Combine(this.frameworkBinaryPath, AdvancedSettings.DONTENCRYPT.ToString())))
      {
				this.advancedSettings |= AdvancedSettings.DONTENCRYPT;
				this.logManager.Append(string.Format("Set AIS Core Framework option for {0}", AdvancedSettings.DONTENCRYPT.ToString()), this.LogCategory + " Advanced");
			}

			// CREATEADMIN is only recorded and logged here. Other code reads it through the
			// AdvancedSettings property.
			if (File.Exists(Path.Combine(this.frameworkBinaryPath, AdvancedSettings.CREATEADMIN.ToString())))
			{
				this.advancedSettings |= AdvancedSettings.CREATEADMIN;
				this.logManager.Append(string.Format("Set AIS Core Framework option for {0}", AdvancedSettings.CREATEADMIN.ToString()), this.LogCategory + " Advanced");
			}

			// Resolved against the executing assembly's folder, not ServerRootPath. Path.Combine
			// returns ConfigurationRootPath unchanged if it is rooted. The $instanceName$ token is
			// replaced after combining, so one setting can serve several instances.
			serverConfigRootPath = Path.Combine(Path.GetDirectoryName(executingAssembly.Location), this.coreExecutionInfo.ConfigurationRootPath);   
			serverConfigRootPath = serverConfigRootPath.Replace("$instanceName$", this.coreExecutionInfo.InstanceName);
			// CreateDirectory creates any missing levels, leaves an existing folder alone, and
			// returns its full absolute path.
			serverConfigRootPath = Directory.CreateDirectory(serverConfigRootPath).FullName;

			cryptoService = new System.Security.Cryptography.RijndaelManaged();
		}

		#endregion


		#region Properties

		public LogManager LogManager
		{
			get { return this.logManager; }
		}

		public CoreExecutionInfo CoreExecutionInfo
		{
			get { return this.coreExecutionInfo; }
		}

		public string InstanceName
		{
			get { return this.coreExecutionInfo.InstanceName; }
		}

		internal AdvancedSettings AdvancedSettings
		{
			get { return this.advancedSettings; }
		}

		/// <summary>
		/// Entries from this context use "Core". Option messages use "Core Advanced".
		/// </summary>
		internal string LogCategory
		{
			get { return "Core"; }
		}

		public string FrameworkPath
		{
			get { return this.frameworkPath; }
		}

		public string FrameworkBinaryPath
		{
			get { return this.frameworkBinaryPath; }
		}

		public string FrameworkDocumentPath
		{
			get { return Path.Combine(this.FrameworkPath, "Doc"); }
		}

		/// <summary>
		/// This lies under FrameworkPath\bin. It is not necessarily frameworkBinaryPath when
		/// ServerRootPath is used.
		/// </summary>
		public string FrameworkLogFilePath
		{
			get { return Path.Combine(this.FrameworkPath, "bin", "Log"); }
		}

		#endregion


		#region Path retrieval methods

		/// <summary>
		/// The configured web service root is used only when it is set, non-empty and exists.
		/// Otherwise FrameworkPath\WebService is returned without a check that it exists.
		/// </summary>
		public string WebServiceRootPath()
		{
			return (this.coreExecutionInfo.WebServiceRootPath != null && this.coreExecutionInfo.WebServiceRootPath.Length > 0 && Directory.Exists(this.coreExecutionInfo.WebServiceRootPath) ? 
				this.coreExecutionInfo.WebServiceRootPath : 
				Path.Combine(this.FrameworkPath, webServiceDir));
		}

		#region server's path retrieval

		public string ServerConfigRootPath()
		{
			return this.serverConfigRootPath;
		}

		public string ServerConfigFile()
		{
			return Path.Combine(this.ServerConfigRootPath(), serverFile);
		}

		public string ServerLogPath()
		{
			return Path.Combine(this.ServerConfigRootPath(), logsDir);
		}

		public string ServerBrandingConfigFile()
		{
			return Path.Combine(this.ServerConfigRootPath(), brandingFile);
		}

		/// <summary>
		/// The server's event log and error log share the Logs folder beneath the configuration
		/// root.
		/// </summary>
		public string ServerEventLogFile()
		{
			return Path.Combine(ServerLogPath(), eventLogFile);
		}

		public string ServerErrorLogFile()
		{
			return Path.Combine(ServerLogPath(), errorLogFile);
		}
		#endregion


		#region temporary path retrieval


		public string TempRootPath()
		{
			return Path.Combine(this.ServerConfigRootPath(), tempDir);
		}

		#endregion


		#region Assembly path/file retrieval methods

		public string AssemblyServerBaseName()
		{
			return this.coreExecutionInfo.AssemblyServerBaseName;
		}

		/// <summary>
		/// Hier liegen die Collaborations- und Application-Assemblies
		/// </summary>
		public string AssemblySourcesRootPath()
		{
			return Path.Combine(this.ServerConfigRootPath(), assembliesDir);
		}

		/// <summary>
		/// die Konfiguration für die Collaborations- und Application-Assemblies
		/// Jeder eintrag enthät Konifgurationsangaben die für das jeweilige Werkzeug gelten.
		/// </summary>
		public string AssemblySourcesConfigFile()
		{
			return Path.Combine(this.AssemblySourcesRootPath(), assembliesFile);
		}

		public string AssemblySourcesCollaborationsPath()
		{
			return Path.Combine(this.AssemblySourcesRootPath(), collaborationsAssembliesDir);
		}

		public string AssemblySourcesApplicationsPath()
		{
			return Path.Combine(this.AssemblySourcesRootPath(), applicationsAssembliesDir);
		}

		/// <summary>
		/// da auch der CollaborationAssemplyManager CA eine Application-Assembly laden muss. ppl. Framework bedingt.
		/// </summary>
		public string AssemblyApplicationFolderRelativePath(string folderPath)
		{
			// A rooted folderPath replaces the applications path entirely, because that is how
			// Path.Combine treats rooted paths.
			string applicationFolderRelativePath = Path.Combine(this.AssemblySourcesApplicationsPath(), folderPath);

			// remome the server Framework part. CollaborationServer can load external working folders under framework control.
			applicationFolderRelativePath = applicationFolderRelativePath.Replace(this.FrameworkBinaryPath + Path.DirectorySeparatorChar, "");

			return applicationFolderRelativePath;
		}

		public string AssemblyCollaborationFolderRelativePath()
		{
			// Same prefix removal as AssemblyApplicationFolderRelativePath, applied to the
			// collaborations assembly folder.
			string sourcesCollaborationsFolderPath = this.AssemblySourcesCollaborationsPath();

			// remome the server Framework part. CollaborationServer can load external working folders under framework control.
			sourcesCollaborationsFolderPath = sourcesCollaborationsFolderPath.Replace(this.FrameworkBinaryPath + Path.DirectorySeparatorChar, "");

			return sourcesCollaborationsFolderPath;
		}

		#endregion


		#region Collaboration path retrieval methods

		public string CollaborationServerBaseName()
		{
			return this.coreExecutionInfo.CollaborationServerBaseName;
		}

		public string CollaborationDefaultName()
		{
			return this.collaborationDefaultName;
		}

		public string CollaborationsRootPath()
		{
			return Path.Combine(this.ServerConfigRootPath(), collaborationsDir);
		}

		public string CollaborationPath(string collaborationName)
		{
			return Path.Combine(this.CollaborationsRootPath(), collaborationName);
		}

		/// <summary>
		/// Each collaboration keeps its files in a folder of the same name. For "Orders" this gives
		/// Collaborations\Orders\Orders.xml, with Orders.tmp and Orders.bak beside it.
		/// </summary>
		public string CollaborationConfigFile(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);

			return Path.Combine(collaborationRootPath, collaborationName + ".xml");
		}

		public string CollaborationConfigTempFile(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);

			return Path.Combine(collaborationRootPath, collaborationName + ".tmp");
		}

		public string CollaborationConfigBackupFile(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);

			return Path.Combine(collaborationRootPath, collaborationName + ".bak");
		}

		/// <summary>
		/// The history file sits in the collaboration's Logs folder, next to its event log and
		/// error log.
		/// </summary>
		public string CollaborationHistoryFile(string collaborationName)
		{
			string collaborationLogPath = this.CollaborationLogPath(collaborationName);

			return Path.Combine(collaborationLogPath, historyFile);
		}

		public string CollaborationExtensionPath(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);
			
			return Path.Combine(collaborationRootPath, extensionsDir);
		}

		public string CollaborationTransformationPath(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);
			
			return Path.Combine(collaborationRootPath, transformationsDir);
		}

		public string CollaborationLogPath(string collaborationName)
		{
			string collaborationRootPath = this.CollaborationPath(collaborationName);
			
			return Path.Combine(collaborationRootPath, logsDir);
		}

		public string CollaborationEventLogFile(string collaborationName)
		{
			string collaborationLogPath = this.CollaborationLogPath(collaborationName);

			return Path.Combine(collaborationLogPath, eventLogFile);
		}
	
		public string CollaborationErrorLogFile(string collaborationName)
		{
			string collaborationLogPath = this.CollaborationLogPath(collaborationName);

			return Path.Combine(collaborationLogPath, errorLogFile);
		}
	
		#endregion

		#endregion


		#region Endcrypt and Decrypt

		/// <summary>
		/// Encrypts an configuration string based on AIS/Core ServiceProvider throught framework
		/// </summary>
		public string EncryptConfiguration(string configuration) 
		{
			// Encrypts only plain XML: non-null text longer than five characters that starts with
			// "<?xml", and only while DONTENCRYPT is off. Base64 output never starts with "<?xml",
			// so calling this twice does not encrypt twice.
			if(configuration != null && configuration.Length > 5 && configuration.StartsWith("<?xml") && (this.advancedSettings & AdvancedSettings.DONTENCRYPT ) != AdvancedSettings.DONTENCRYPT) 
			{
				configuration = this.Encrypting(configuration);
			}
			
			return configuration;
		}
		
		/// <summary>
		/// Decrypts an configuration string based on AIS/Core ServiceProvider throught framework
		/// </summary>
		public string DecryptConfiguration(string configuration) 
		{
			// The inverse test treats any text longer than five characters that does not start
			// with "<?xml" as cipher text. Decrypting itself returns text it cannot decode
			// unchanged.
			if(configuration != null && configuration.Length > 5 && configuration.Substring(0, 5) != "<?xml") 
			{
				configuration = this.Decrypting(configuration);
			}
			
			return configuration;
		}

		private byte[] GetKey()
		{
			// The key length is the largest size in the first legal range, converted to bytes. For
			// Rijndael that is 256 bits, so 32 characters and 32 ASCII bytes.
			if (this.cryptoService.LegalKeySizes.Length > 0)
			{
				return System.Text.Encoding.ASCII.GetBytes(this.CreateKeyPart(this.cryptoService.LegalKeySizes[0].MaxSize / 8));
			}
			
			throw new System.NotSupportedException();
		}

		private byte[] GetIV()
		{   
			// The IV length follows the cipher's current IV, 16 bytes for the default 128-bit
			// block. It is built from the same element walk as the key.
			return System.Text.Encoding.ASCII.GetBytes(this.CreateKeyPart(this.cryptoService.IV.Length));
		}

		/// <summary>
		/// Walks serializeOptions starting at element 0. Each appended character is the current
		/// element mod 65535, and that value also picks the next element. A value below the array
		/// length is used directly as the index. A larger value whose remainder by the length is
		/// nonzero leads back to element 0. With four elements, 2 picks element 2 and 9 picks
		/// element 0.
		/// </summary>
		private string CreateKeyPart(int length)
		{
			StringBuilder key = new StringBuilder(length);

			uint pos = 0;

			while (key.Length < length)
			{
				uint step;

				if (pos >= serializeOptions.Length)
				{
					pos = pos % (uint) serializeOptions.Length;
					step = (uint) Math.Abs((long) (pos % pos));
				}
				else
				{
					step = pos;
				}

				// Mod 65535 keeps the value inside the Char range before the cast.
				pos = serializeOptions[step] % 65535;

				key.Append((Char) pos);
			}

			return key.ToString();
		}
	
		/// <summary>
		/// Null becomes the empty string. The text is encoded as UTF-8, encrypted with Rijndael
		/// defaults (CBC mode, PKCS7 padding) and returned as Base64. Base64 length is always a
		/// multiple of four, which Decrypting checks for.
		/// </summary>
		public string Encrypting(string source) 
		{
			if (source == null) source = string.Empty;

			try 
			{
				byte[] input = System.Text.Encoding.UTF8.GetBytes(source);
			
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) 
				{
					using (System.Security.Cryptography.ICryptoTransform transformer = this.cryptoService.CreateEncryptor(this.GetKey(), this.GetIV())) 
					{
						using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, transformer, System.Security.Cryptography.CryptoStreamMode.Write)) 
						{
							cs.Write(input, 0, input.Length);

							// FlushFinalBlock writes the padded last block. It must run before
							// ms.ToArray, or the output would lack the final block and could not
							// be decrypted.
							cs.FlushFinalBlock();
							
							byte[] output = ms.ToArray();
				
							cs.Close();

							ms.Close();
							
							return System.Convert.ToBase64String(output);
						}
					}
				}
			} 
			catch (System.Exception exception) 
			{
				// On failure the exception is logged and the unencrypted input comes back, so the
				// caller gets plain text instead of an error.
				this.logManager.Append(exception);
				return source;
			}
		}
	
		public string Decrypting(string source) 
		{
			// Text that is too short or whose length is not a multiple of four cannot be
			// Encrypting's Base64 output. It is returned unchanged without an attempt to decrypt.
			if (source == null || source.Length < 4 || source.Length % 4 != 0) return source;

			try 
			{
				byte[] input = System.Convert.FromBase64String(source);

				using (System.IO.MemoryStream ms = new System.IO.MemoryStream(input, 0, input.Length)) 
				{
					using (System.Security.Cryptography.ICryptoTransform transformer = this.cryptoService.CreateDecryptor(this.GetKey(), this.GetIV())) 
					{
						using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, transformer, System.Security.Cryptography.CryptoStreamMode.Read)) 
						{
							using (System.IO.StreamReader sr = new System.IO.StreamReader(cs, System.Text.Encoding.UTF8)) 
							{
								// Decodes UTF-8 to match Encrypting. Bad padding or a wrong key
								// surfaces as an exception that is caught below.
								return sr.ReadToEnd();
							}
						}
					}
				}
			} 
			catch (System.Exception exception) 
			{
				// Failures are logged and the input is returned. A caller can tell a failed
				// decryption from plain text only through the log.
				this.logManager.Append(exception);
				return source;
			}
		}

		#endregion
	}
}
