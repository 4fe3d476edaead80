using System;

using LANSANIA.Diagnostics.Base.Helpers;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	///		Any AIS application that which to activate remoting for BME must
	///		have an instance of DispatcherHost. Normally this would be within
	///		Main in the AIS application object. The DispatcherHost object is used
	///		to activate a local instance of the Dispatcher and registers dispatcher
	///		with the SOAP URI contained within the AIS process diagnostics configration
	///		document.
	/// </summary>
	public class DispatcherHost
	{
		#region Public methods
		
		/// <summary>
		///		Client which to send remote events to BME need to call this method
		///		passing the configuration XML document defined within the 
		///		AIS process diagnostics configuration. This document being deserialized 
		///		as it is required to instantiate the remoteDispatcher object.
		/// </summary>
		/// <param name="dispatcherConfiguration">
		///		XML that was written by its configration object
		/// </param>
		/// <returns> 
		///		Typed instance of the remote dispatcher object that can thus be used
		///		to remotely publish events to BME.		
		/// </returns>
		public static Dispatcher InitializeDispatcher( string dispatcherConfiguration )
		{
			// Runs outside the try, so malformed XML throws to the caller instead of returning
			// null; an empty or null string yields a null configuration and a local dispatcher.
			DispatcherConfiguration configuration = ObjectXmlSerialization.DeserializeXmlToObject( new DispatcherConfiguration(), dispatcherConfiguration ) as DispatcherConfiguration;
			
            try
			{
				// A null configuration or an empty host name selects an in-process Dispatcher
				// instead of a remote proxy; a null HostName throws here and ends in the catch,
				// returning null.
				if( ( configuration != null ) && ( configuration.HostName.Length > 0 ) )
				{
					// Activator.GetObject only builds a proxy for the URL; no connection is made
					// here, so an unreachable host shows up on the first call through the returned
					// object.
					return (Dispatcher)Activator.GetObject( typeof( Dispatcher ), configuration.DispatcherUrl );
				}
                else
                {
                    return new Dispatcher();
                }

			}
			catch(Exception exception)
			{
                // Failures are reported only to the console and the caller gets null, which makes
                // the next AddPublisher or RemovePublisher call throw ApplicationException.
                Console.WriteLine(exception.Message);

			    return null;
			}
		}
	
		/// <summary>
		///		Add publisher to remote dispatcher using serialized configuration document. Normal
		///		BME publisher configuration XML block such as 
		///		<code> <publisher name="Console" parser="Binary" path="c:\nlog.txt" assemblyName="BME" TypeName="BME.Publishers"/> </code>
		///		is serializied and passed uniuerly the publishers target module assembly and object name
		///		and the object instantiated into the remote dispatcher publisher collection.
		///		
		///		This method is normal called from the AIS process initialization.
		/// </summary>
		/// <param name="dispatcher">
		///		Remote dispatcher instance which to publish messages to BME.
		/// </param>
		/// <param name="identifier">
		///		Unique publisher identifier. This could be a guid for AIS managed publishers.
		/// </param>
		/// <param name="typeName">
		///		Type name for the publishers target object for instantiation.
		/// </param>
		/// <param name="assemblyName">
		///		Target assembly/module which the publisher wil be found. 
		/// </param>
		/// <param name="configuration">
		///		Serialized XML block of the publishers normal configuration object. This allows
		///		generic/open-closed instantiation and configuration of publisher targets
		///		to take place without the DispatcherHost obect even having any reference to
		///		the publisher target type.
		/// </param>
		/// <example> How to add publisher
		/// <code>
		///		<![CDATA[
		///		// normal dispatcher configuration object used to create remote or local instance
		///
		///		DispatcherConfiguration configuration = new DispatcherConfiguration();
		///
		///		Dispatcher dispatcher = DispatcherHost.InitializeDispatcher( configuration.GetConfiguration() );
		///		
		///		// XML representation of publisher normal configuration object
		///
		///		string configurationDocument = new PublisherXmlConfiguration().ProcessInitialization();
		///		
		///		DispatcherHost.AddPublisher( dispatcher,
		///										Guid.NewGuid().ToString(),
		///										"Console",
		///										"BME.Publishers",
		///										configurationDocument ); 
		/// 	
		///		// Below is the typed version of the configuration object used to create the publisher locally
		/// 	
		///		PublisherXmlConfiguration configuration = new PublisherXmlConfiguration();
		///		
		///		configuration.Name = "Console";
		///
		///		configuration.Parser = "Binary";
		///		
		///		configuration.Path = "c:\nlog.txt";
		///		
		///		LANSANIA.Diagnostics.Base.IPublisher publisher = new PublisherInitializer().Initialize( configuration.Name, "BME/BME.Publishers.dll", configuration.GetConfiguration() );
		///		]]>
		///	</code>
		///	</example>		
		public static void AddPublisher( Dispatcher dispatcher, string identifier, string typeName, string assemblyName, string configuration )
		{
			if ( dispatcher != null )
			{
				// A duplicate identifier is skipped without an error, so the configuration that is
				// already registered stays in place and the new one is dropped.
				if( !dispatcher.ContainsPublisher( identifier ) )
				{
					// With a remote dispatcher, the check and this call are separate round trips,
					// so two callers adding the same identifier together can both pass the check.
					dispatcher.InitializePublisher( identifier, typeName, assemblyName, configuration );
				}
			}
			else
			{
				throw new ApplicationException( "A dispatcher needs to be configured prior to adding publishers " );
			}
		}
			
		/// <summary>
		///		Add publisher to remote dispatcher using serialized configuration document. Normal
		///		BME publisher configuration XML block such as 
		///		<code> <publisher name="Console" parser="Binary" path="c:\nlog.txt" assemblyName="BME" TypeName="BME.Publishers"/> </code>
		///		is serializied and passed uniuerly the publishers target module assembly and object name
		///		and the object instantiated into the remote dispatcher publisher collection.
		///		
		///		This method is normal called from the AIS process initialization.
		/// </summary>
		/// <param name="dispatcher">
		///		Remote dispatcher instance which to publish messages to BME.
		/// </param>
		/// <param name="identifier">
		///		Unique publisher identifier. This could be a guid for AIS managed publishers.
		/// </param>
		/// <param name="typeName">
		///		Type name for the publishers target object for instantiation.
		/// </param>
		/// <param name="path">
		///		Log output target path (for file/web publishers).
		/// </param>
		/// <param name="assemblyName">
		///		Target assembly/module which the publisher wil be found. 
		/// </param>
		/// <param name="configuration">
		///		Serialized XML block of the publishers normal configuration object. This allows
		///		generic/open-closed instantiation and configuration of publisher targets
		///		to take place without the DispatcherHost obect even having any reference to
		///		the publisher target type.
		/// </param>
		/// <example> How to add file publisher
		/// <code>
		///		<![CDATA[
		///		// normal dispatcher configuration object used to create remote or local instance
		///
		///		DispatcherConfiguration configuration = new DispatcherConfiguration();
		///
		///		Dispatcher dispatcher = DispatcherHost.InitializeDispatcher( configuration.GetConfiguration() );
		///		
		///		// XML representation of publisher normal configuration object
		///
		///		string configurationDocument = new PublisherXmlConfiguration().ProcessInitialization();
		///		
		///		DispatcherHost.AddPublisher( dispatcher,
		///										Guid.NewGuid().ToString(),
		///										"Console",
		///										"BME.Publishers",
		///										configurationDocument ); 
		/// 	
		///		// Below is the typed version of the configuration object used to create the publisher locally
		/// 	
		///		PublisherXmlConfiguration configuration = new PublisherXmlConfiguration();
		///		
		///		configuration.Name = "File";
		///
		///		configuration.Parser = "Binary";
		///		
		///		configuration.Path = "c:\nlog.txt";
		///		
		///		LANSANIA.Diagnostics.Base.IPublisher publisher = new PublisherInitializer().Initialize( configuration.Name, "BME/BME.Publishers.dll", configuration.GetConfiguration() );
		///		]]>
		///	</code>
		///	</example>		
		public static void AddPublisher( Dispatcher dispatcher, string identifier, string typeName, string path, string assemblyName, string configuration )
		{
			if ( dispatcher != null )
			{
				// As in the overload above, an identifier that is already present is ignored
				// without an error.
				if( !dispatcher.ContainsPublisher( identifier ) )
				{
					dispatcher.InitializePublisher( identifier, typeName, path, assemblyName, configuration );
				}
			}
			else
			{
				throw new ApplicationException( "A dispatcher needs to be configured prior to adding publishers " );
			}
		}
			
		/// <summary>
		///		Below publisher will be removed if the remote dispatcher object contins a match. This method
		///		shouldnt be needed as all publishers will be identified by there assigned GUID and thus the remove
		///		process will be managed by the AIS application process.
		/// </summary>
		/// <param name="dispatcher">
		///		Remote dispatcher to call RemovePublisher on.  
		/// </param>
		/// <param name="identifier">
		///		Publisher identifier/name to remove from the dispatcher collection.
		/// </param>
		/// <example> How to remove publisher
		/// <code>
		///		<![CDATA[
		///		// normal dispatcher configuration object used to create remote or local instance
		///
		///		DispatcherConfiguration configuration = new DispatcherConfiguration();
		///
		///		Dispatcher dispatcher = DispatcherHost.InitializeDispatcher( configuration.GetConfiguration() );
		///	
		///		DispatcherHost.RemovePublisher( dispatcher, publisherIdentifier );
		///		]]>		
		///	</code>
		///	</example>
		public static void RemovePublisher( Dispatcher dispatcher, string identifier )
		{
			if ( dispatcher != null )
			{
				// Removing an unknown identifier does nothing rather than throwing.
				if( dispatcher.ContainsPublisher( identifier ) )
				{
					dispatcher.RemovePublisher( identifier );
				}
			}
			else
			{
				throw new ApplicationException( "A dispatcher needs to be configured prior to removing publishers " );
			}
		}
		#endregion
	}
}
