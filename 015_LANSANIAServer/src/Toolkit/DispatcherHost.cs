using System;
using System.Collections;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics;
using LANSANIA.Remoting.Channels.Pipe;

namespace LANSANIA.Server.Toolkit
{
	/// <summary>
	/// The process DispatcherHost
	/// 
	/// This class is responsible to:
	///		- register remoting channels for the application
	///			so the clients that pass through the border of 
	///			a process can use the channel to pass the message
	///		- register remoting network objects for the application
	///			so the clients can connect directly to these objects 
	///			or through the framework channels 
	/// </summary>
	public class DispatcherHost : MarshalByRefObject, IDisposable
	{
		private TcpChannel tcpChannel = null;
		private PipeChannel pipeChannel = null;
		private Dispatcher loggingDispatcher = null; //object for remote logging
		private bool disposed = false;   
		private Thread listenerThread = null;
	 
		/// <summary>
		///		Constructor
		/// </summary>
		/// <param name="port"> the port number of the process which is hosting the DispatcherHost </param>
		/// <param name="applicationName"> the application name </param>
		public DispatcherHost(int port, string applicationName)
		{
			//setting the channel properties
			Hashtable props = new Hashtable();
			props.Add("machineName", "localhost");
			// A null or empty applicationName still yields the channel name "Dispatcher".
			props.Add("name", applicationName+"Dispatcher");
			props.Add("port", port);
			// Only connections from the local machine are accepted on this port.
			props.Add("rejectRemoteRequests", true);

			//create a binary client sink provider for TCP
			BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();

			//create a binary server sink provider for TCP
			BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();

			//create TCP channel
			tcpChannel = new TcpChannel(props, clientSinkProvider, serverSinkProvider);
			ChannelServices.RegisterChannel(tcpChannel, false);

			//the process with the dispatcherhost can utilize the channel
			if (applicationName != null && applicationName.Length > 0)
			{
				RemotingConfiguration.ApplicationName = applicationName;
			}

			listenerThread = new Thread(new ThreadStart(StartListening));
			//Set background property, because otherwise the thread invokes
			//the thread-occupied application not to currupt, even if it 
			//has been closed down
			listenerThread.Name = String.Format("{0} DispatcherListener", applicationName);
			listenerThread.IsBackground = true;
			listenerThread.Start();
		}

		/// <summary>
		///		Constructor
		/// </summary>
		/// <param name="pipe"> the pipe name of the channel </param>
		/// <param name="applicationName"> the application name </param>
		public DispatcherHost(string pipe, string applicationName)
		{
			// A channel already registered under the name "pipe" is reused, and pipeChannel then
			// stays null, so Dispose leaves that shared channel registered.
			if (ChannelServices.GetChannel("pipe") == null)
			{
				//setting the channel properties
				Hashtable props = new Hashtable();
				props.Add("pipe", pipe);

				//create a binary client sink provider for the pipe
				BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();

				//create a binary server sink provider for the pipe
				BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();
				// Low limits what the server formatter deserializes to the basic remoting types.
				serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;

				//create pipe channel
				pipeChannel = new PipeChannel(props, clientSinkProvider, serverSinkProvider);
				ChannelServices.RegisterChannel(pipeChannel, false);
			}

			//the process with the dispatcherhost can utilize the channel
			if (applicationName != null && applicationName.Length > 0)
			{
				RemotingConfiguration.ApplicationName = applicationName;
			}

			listenerThread = new Thread(new ThreadStart(StartListening));
			//Set background property, because otherwise the thread invokes
			//the thread-occupied application not to currupt, even if it 
			//has been closed down
			listenerThread.Name = String.Format("{0} DispatcherListener", applicationName);
			listenerThread.IsBackground = true;
			listenerThread.Start();
		}

		private void StartListening()
		{
			// This runs on the listener thread, so loggingDispatcher can still be null when the
			// constructor returns; Dispose checks for that.
			loggingDispatcher = new Dispatcher("Logging.Dispatcher");
			// Once marshalled, remoting keeps the dispatcher reachable, and the thread ends right
			// after this call.
			System.Runtime.Remoting.RemotingServices.Marshal(loggingDispatcher, "Logging.Dispatcher");             
		}
	 
		private void StopListening()
		{
			if (loggingDispatcher != null)
			{
				System.Runtime.Remoting.RemotingServices.Disconnect(loggingDispatcher);
			}
		}
	 
		/// <summary>
		///	Release the channel and the regitered object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	
		/// <summary>
		///	Release the channel and the registered object.
		/// </summary>
		/// <param name="disposing">
		/// When true, the channels and the registered object are released.
		/// </param>
		public void Dispose(bool disposing)
		{
			// Check if this is not discarded.
			if (!this.disposed)
			{
				// With false only the flag is set; nothing is released.
				if (disposing == true)
				{
					if (loggingDispatcher != null)
					{
						// Disconnect comes first so no remote call can reach the dispatcher after
						// it is disposed.
						StopListening();
						loggingDispatcher.Dispose();
					}

					if (pipeChannel != null)
					{
						ChannelServices.UnregisterChannel(pipeChannel);
						pipeChannel = null;
					}

					if (tcpChannel != null)
					{
						ChannelServices.UnregisterChannel(tcpChannel);
						tcpChannel = null;
					}
	
					// The thread has normally finished after marshalling, so it is aborted only if
					// it is still running.
					if (listenerThread != null && listenerThread.IsAlive)
					{
						listenerThread.Abort();
						listenerThread = null;
					}

				}
				// Mark this instance as closed.
				this.disposed = true;
			}
		}

		public override object InitializeLifetimeService()
		{
			// Returning null gives the host an infinite lease, so remote clients never lose it to
			// lease expiry; it lives until the process ends.
			return null;
		}
	}
}
