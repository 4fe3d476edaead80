/*
 * Publishes two remoting dispatcher objects over a local TCP channel. StartDispatcher reads
 * DispatcherConfiguration, registers a TCP channel on its port if none is held yet, and creates
 * two Dispatcher instances by reflection: one is marshalled at a fixed URI, the other at the
 * configured Uri. StopDispatcher disconnects and disposes each dispatcher and unregisters the
 * channel. The constructor calls StartDispatcher, so a new host already serves requests.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Policy;

using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Service
{
	public class DispatcherHost
	{
		private MarshalByRefObject instrumentationDispatcher;
		private MarshalByRefObject loggingDispatcher;
		private TcpChannel tcpChannel;
		public DispatcherHost()
		{
			StartDispatcher();
		}

		public void StartDispatcher()
		{
			DispatcherConfiguration configuration = new DispatcherConfiguration();
			// Protocol is compared case-insensitively; any value other than tcp throws before any
			// dispatcher is created.
			if("tcp".Equals(configuration.Protocol.ToLower()))
			{

				if(tcpChannel == null)
				{
					// Register the Tcp Channel at both Server and Client side.
					// Using these channels dll application can acces remote objects using Tcp
					System.Collections.Hashtable channelData = new System.Collections.Hashtable();
					channelData.Add("machineName", "localhost");
					channelData.Add("name", "DispatcherHostChannel");
                    channelData.Add("port", configuration.Port);
					// With this set, the channel accepts calls only from the local machine.
					channelData.Add("rejectRemoteRequests", true);

					BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
					BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
					// Low filter level limits which types the binary formatter deserializes from
					// incoming calls.
					serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

                    tcpChannel = new TcpChannel(channelData, clientProvider, serverProvider);
					ChannelServices.RegisterChannel(tcpChannel, false);
				}
			}
			else throw new NotSupportedException(String.Format("Channel {0} not yet supported", configuration.Protocol));

            // Create the dispatcher application for instrumentation
            RemotingConfiguration.ApplicationName = configuration.ApplicationName;
            // Creates Dispatcher from the named assembly, passing its name as the single
            // constructor argument, and publishes it at the fixed URI Instrumentation.Dispatcher.
            instrumentationDispatcher = Activator.CreateInstance("LANSANIA.Diagnostics.Base", "LANSANIA.Diagnostics.Base.Dispatcher", true, 0, null, new object[] {"Instrumentation.Dispatcher"}, null, null, null).Unwrap() as MarshalByRefObject;
            RemotingServices.Marshal(instrumentationDispatcher, "Instrumentation.Dispatcher");
            
            // Create the dispatcher application for logging
            loggingDispatcher = Activator.CreateInstance("LANSANIA.Diagnostics.Base", "LANSANIA.Diagnostics.Base.Dispatcher", true, 0, null, new object[] {"Logging.Dispatcher"}, null, null, null).Unwrap() as MarshalByRefObject;
			RemotingServices.Marshal(loggingDispatcher, configuration.Uri);

		}

		public void StopDispatcher()
		{
			if(instrumentationDispatcher != null) 
			{
				// Disconnecting before disposing stops remote clients from reaching the object
				// first; the cast requires Dispatcher to implement IDisposable.
				RemotingServices.Disconnect(instrumentationDispatcher);
				((IDisposable)instrumentationDispatcher).Dispose();
			}
			if(loggingDispatcher != null) 
			{
				RemotingServices.Disconnect(loggingDispatcher);
				((IDisposable)loggingDispatcher).Dispose();
			}
			if(tcpChannel != null)
			{
				ChannelServices.UnregisterChannel(tcpChannel);
				// Cleared so a later StartDispatcher registers a fresh channel instead of skipping
				// that step.
				tcpChannel = null;
			}
		}
	}
}
