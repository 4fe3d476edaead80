/*
 * Accepts HTTP connections on a TCP socket and passes each one to InternalHttpConnection, with
 * helpers that classify header names. Http11Connector binds and listens in OnStart, then asks its
 * thread pool to run SocketAcceptHandler; each such thread accepts one connection, schedules a
 * replacement accept thread and then serves the connection itself, so one thread is left waiting
 * in Accept while others serve requests. OnStop clears the shared isRunning flag, wakes the
 * waiting Accept with a local connection, closes the listening socket and waits a bounded time for
 * nActiveThreads to reach zero. StandardHeaderFieldTypes is a case-insensitive singleton lookup
 * that HeaderComparer uses to order header names.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using LANSANIA.Web.WebServer.Server;
using LANSANIA.Web.WebServer.Server.Core;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	internal class StandardHeaderFieldTypes
	{
		/// <summary>
		/// Built once when the type is first used; after construction the table is only read, and
		/// all callers share this one instance.
		/// </summary>
		private static StandardHeaderFieldTypes singleton = new StandardHeaderFieldTypes();
		private System.Collections.Hashtable headerHashTable;

		private StandardHeaderFieldTypes()
		{
			HeaderFieldType[] standardTypes = new HeaderFieldType[]
				{
					HeaderFieldType.Accept,
					HeaderFieldType.AcceptCharset,
					HeaderFieldType.AcceptEncoding,
					HeaderFieldType.AcceptLanguage,
					HeaderFieldType.AcceptRanges,
					HeaderFieldType.Age,
					HeaderFieldType.Allow,
					HeaderFieldType.Authorization,
					HeaderFieldType.CacheControl,
					HeaderFieldType.Connection,
					HeaderFieldType.ContentEncoding,
					HeaderFieldType.ContentLanguage,
					HeaderFieldType.ContentLength,
					HeaderFieldType.ContentLocation,
					HeaderFieldType.ContentMD5,
					HeaderFieldType.ContentRange,
					HeaderFieldType.ContentType,
					HeaderFieldType.Cookie,
					HeaderFieldType.Date,
					HeaderFieldType.ETag,
					HeaderFieldType.Expect,
					HeaderFieldType.Expires,
					HeaderFieldType.From,
					HeaderFieldType.Host,
					HeaderFieldType.IfMatch,
					HeaderFieldType.IfModifiedSince,
					HeaderFieldType.IfNoneMatch,
					HeaderFieldType.IfRange,
					HeaderFieldType.IfUnmodifiedSince,
					HeaderFieldType.LastModified,
					HeaderFieldType.Location,
					HeaderFieldType.MaxForwards,
					HeaderFieldType.Pragma,
					HeaderFieldType.ProxyAuthenticate,
					HeaderFieldType.ProxyAuthorization,
 					HeaderFieldType.Range,
					HeaderFieldType.Referer,
					HeaderFieldType.RetryAfter,
					HeaderFieldType.Server,
					HeaderFieldType.SetCookie,
					HeaderFieldType.SetCookie2,
					HeaderFieldType.SOAPAction,
					HeaderFieldType.TE,
					HeaderFieldType.Trailer,
					HeaderFieldType.TransferEncoding,
					HeaderFieldType.Upgrade,
					HeaderFieldType.UserAgent,
					HeaderFieldType.Vary,
					HeaderFieldType.Via,
					HeaderFieldType.Warning,
					HeaderFieldType.WWWAuthenticate,
				};

			// The case-insensitive comparer makes names such as content-type and Content-Type find
			// the same entry.
			headerHashTable = new System.Collections.Hashtable(standardTypes.Length * 2, StringComparer.InvariantCultureIgnoreCase);

			for( int i = 0; i < standardTypes.Length; i++ )
			{
				// Indexer assignment rather than Add means a repeated name would keep the last
				// type instead of throwing.
				headerHashTable[standardTypes[i].Name] = standardTypes[i];
			}
		}

		internal static StandardHeaderFieldTypes GetInstance()
		{
			return singleton;
		}

		internal bool IsStandardHeader( string name )
		{
			return headerHashTable.ContainsKey(name);
		}

		/// <summary>
		/// Never returns null: a name not in the table gets a new HeaderFieldType of category
		/// Unknown on each call, so callers need no null check.
		/// </summary>
		internal HeaderFieldType this[string name] 
		{
			get
			{
				if (!headerHashTable.ContainsKey(name))
				{
					return new HeaderFieldType(name, HeaderFieldCategory.Unknown, true, HeaderFieldType.singleParser);
				}

				HeaderFieldType headerFieldType = (HeaderFieldType)headerHashTable[name];

				return headerFieldType;
			}
		}
	}

	public class Http11Connector : LifeCycleComponentBase, IConnector
	{
		private static readonly L10nKey L10nKeySocketInUsePort;

		private static readonly L10nKey L10nKeySocketInUseAddressAndPort;

		private static readonly L10nKey L10nKeyCantStartInitialThread;

		private static readonly L10nKey L10nKeyMaxActiveRequests;

		private static readonly L10nKey L10nKeyInvalidPort;

		private static readonly L10nKey L10nKeyInvalidBacklog;

		private static readonly L10nKey L10nKeyInvalidStopWaitTime;

		private static readonly L10nKey L10nKeyInvalidRequestSocketTimeout;

		static Http11Connector()
		{
			InitializeLocalizationKeys(typeof(Http11Connector));
		}

		private IService service = null;

		private IThreadPool threadPool = null;

		private int port = 80;

		private IPAddress address = IPAddress.Any;

		private Socket socket = null;

		private IPEndPoint endPoint = null;

		private int maxBacklog = 10;

		/// <summary>
		/// Upper bound in seconds that OnStop waits for active accept threads; 0 makes it return
		/// without waiting.
		/// </summary>
		private int stopWaitTime = 10; // seconds

		/// <summary>
		/// Applied to each accepted socket as both the receive and the send timeout; the default
		/// 5000 allows five seconds per blocking read or write.
		/// </summary>
		private int requestSocketTimeout = 5000; // millisecs

		private WaitCallback socketAcceptCallback;

		/// <summary>
		/// Shared by the lifecycle calls and every accept thread; volatile so an accept thread sees
		/// a stop as soon as its Accept returns.
		/// </summary>
		private volatile bool isRunning;

		/// <summary>
		/// Highest number of concurrently active accept threads seen so far.
		/// </summary>
		private int maxActive;

		/// <summary>
		/// Changed only through Interlocked in AcceptThreadStarted and AcceptThreadStopping; OnStop
		/// polls it to learn when handlers have finished.
		/// </summary>
		private int nActiveThreads;

		public Http11Connector( String name )
			: base(name)
		{
			endPoint = null;
			isRunning = false;
			socketAcceptCallback = new WaitCallback(SocketAcceptHandler);
		}

		public int Port
		{
			get
			{
				return port;
			}

			// Only negative values are rejected; the new value is used by the next OnStart, not by
			// a socket that is already listening.
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Port", value, Res.GetString(L10nKeyInvalidPort));
				}

				port = value;
			}
		}

		public IPAddress Address
		{
			get
			{
				return address;
			}
					
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Address");
				}
				
				address = value;
			}
		}

		public int Backlog 
		{
			get 
			{
				return maxBacklog;
			}
					
			set 
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Backlog", value, Res.GetString(L10nKeyInvalidBacklog));
				}

				maxBacklog = value;
			}
		}

		public int StopWaitTime
		{
			get
			{
				return stopWaitTime;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("StopWaitTime", value, Res.GetString(L10nKeyInvalidStopWaitTime));
				}
				stopWaitTime = value;
			}
		}

		public int RequestSocketTimeout
		{
			get
			{
				return requestSocketTimeout;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("RequestSocketTimeout", value, Res.GetString(L10nKeyInvalidRequestSocketTimeout));
				}
				requestSocketTimeout = value;
			}
		}

		#region IConnector Members
		public IService Service
		{
			get
			{
				return service;
			}
			
			set
			{
				service = value;
			}
		}

		public IThreadPool ThreadPool
		{
			get
			{
				return threadPool;
			}
			
			set
			{
				threadPool = value;
			}
		}
#endregion

		#region LifeCycleComponentBase Members

		/// <summary>
		/// Binds and listens before any accept thread exists, so a port clash surfaces as an
		/// exception from start. On any failure the flag is cleared and the socket closed and
		/// nulled, leaving the connector as if never started.
		/// </summary>
		protected override void OnStart(LifeCycleComponentBase.State previousState)
		{
			isRunning = true;

			endPoint = new IPEndPoint(address, port);
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Bind(endPoint);
				socket.Listen(maxBacklog);
				socket.Blocking = true;
			}
			catch (SocketException se)
			{
				isRunning = false;
				if (null != endPoint)
				{
					endPoint = null;
				}
				try
				{
					socket.Close();
				}
				catch 
				{
					// ignore exceptions
				}
				socket = null;

				// Turned into a localized message naming only the port when bound to all
				// addresses, otherwise the address and port; other socket errors are rethrown
				// unchanged.
				if (se.ErrorCode == 10048) // wsaeaddrinuse
				{
					if (IPAddress.Any.Equals(Address))
					{
						throw new AisWebServerException(Res.GetMessage(L10nKeySocketInUsePort, Port), se);
					}
					else
					{
						throw new AisWebServerException(Res.GetMessage(L10nKeySocketInUseAddressAndPort, Address, Port), se);
					}
				}
				else
				{
					throw;
				}
			}
			catch (Exception)
			{
				// Reached only for non-socket failures, because an exception thrown from the
				// SocketException handler above is not caught by this sibling clause.
				isRunning = false;
				if (null != endPoint)
				{
					endPoint = null;
				}

				try
				{
					socket.Close();
				}
				catch 
				{
				}

				socket = null;

				throw;
			}

			// must alert on problems starting accept thread...
			try
			{
				// A false result counts as failure, since without an accept thread no connection
				// would ever be accepted.
				if(!StartAcceptThread(socket))
				{
					throw new AisWebServerException(Res.GetMessage(L10nKeyCantStartInitialThread));
				}
			}
			catch (Exception)
			{
				isRunning = false;

				if (null != endPoint)
				{
					endPoint = null;
				}

				try
				{
					socket.Close();
				}
				catch 
				{
				}

				socket = null;
				throw;
			}
		}

		/// <summary>
		/// Pausing closes the listening socket, so the port is released while paused and Continue
		/// rebinds a new socket through OnStart.
		/// </summary>
		protected override void OnPause(LifeCycleComponentBase.State previousState)
		{
			OnStop(previousState);
		}

		protected override void OnContinue(LifeCycleComponentBase.State previousState)
		{
			OnStart(previousState);
		}

		/// <summary>
		/// The flag is cleared before the wake-up connection, so the accept thread that receives it
		/// closes it and exits instead of serving it. All socket errors here are swallowed, so
		/// stopping always goes on to the wait.
		/// </summary>
		protected override void OnStop(LifeCycleComponentBase.State previousState)
		{
			// stop accepting connections
			isRunning = false;

			// don't busy wait for threads to finish; abandon them instead
			try
			{
				try
				{
					if (null != endPoint)
					{
						// send a SYN to the server port to get the accept thread to stop waiting
						// This is a dirty technique, but the
						// only way to work around the fact that Microsoft fails to include socketAbandon() (WINSOCK.dll) or IORemoteControl()/IOCancel() (WSOCK32.dll)
						// in its WinSock DLL for the .NET (CLR) version.
						IPAddress ipAddress;
						// A listener on all addresses is reached through loopback.
						if (endPoint.Address == IPAddress.Any)
						{
							ipAddress = IPAddress.Loopback;
						}
						else
						{
							ipAddress = endPoint.Address;
						}
 
						IPEndPoint connectEndPoint = new IPEndPoint(ipAddress, endPoint.Port);
						using(Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
						{   
							LingerOption sendResetImmediately = new LingerOption(false, 0);
							socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, sendResetImmediately);
							socket.Connect(connectEndPoint);
						}
					}
				}
				catch (Exception)
				{
				}

				// Closing the listening socket also makes any Accept still blocked fail, which the
				// accept loop treats as its exit.
				if (null != socket)
				{
					socket.Close();
				}
			}
			catch (Exception)
			{
			}
			endPoint = null;
			socket = null;
				
			// Finish shutdown by waiting for all remaining connections to finish; spin while we wait 
			{
				DateTime startTime = DateTime.Now;

				// Checks every 100 ms for at most stopWaitTime seconds; with the default of 10
				// that is about 100 checks, after which any remaining handlers keep running on
				// their own.
				while(nActiveThreads > 0 && ((DateTime.Now - startTime).TotalSeconds < stopWaitTime))
				{
					System.Threading.Thread.Sleep(100);
				}
			}
		}

#endregion

		private bool StartAcceptThread(Socket listenSocket)
		{
			return threadPool.StartThread(socketAcceptCallback, listenSocket);
		}

		/// <summary>
		/// Runs on a pool thread. After each accept it first schedules a replacement accept thread,
		/// then serves the request on this thread. If scheduling fails, shouldCloseSocket is set
		/// and the loop makes this thread accept again after serving, so accepting continues while
		/// running. An Accept error, such as after the listening socket is closed, ends the loop.
		/// </summary>
		private void SocketAcceptHandler(Object parameter)
		{
			bool shouldCloseSocket = false;
			AcceptThreadStarted();

			Socket acceptSocket = (Socket)parameter;
			do
			{
				Socket requestSocket;
				try
				{
					requestSocket = acceptSocket.Accept();
				}
				catch (Exception)
				{
					break;
				}

				// A connection accepted after stop, including OnStop's own wake-up connection, is
				// shut down and closed without being served.
				if (isRunning)
				{
					// try to restart it first
					try
					{
						if (!StartAcceptThread(acceptSocket))
						{
							shouldCloseSocket = true;
						}
					}
					catch (Exception)
					{
						shouldCloseSocket = true;
					}

					try
					{
						// Exceptions are swallowed so a failing connection does not end this
						// thread before its loop condition is checked.
						HandleHttpConnection(requestSocket);
					}
					catch (Exception)
					{
					}
				}
				else
				{
					try
					{
						try
						{
							requestSocket.Shutdown(SocketShutdown.Both);
						}
						catch 
						{}
					}
					finally
					{
						try
						{
							requestSocket.Close();
						}
						catch 
						{}
					}
				}
			}
			while (isRunning && shouldCloseSocket);

			AcceptThreadStopping();
		}

		private void AcceptThreadStarted()
		{
			// Peak tracking: for example three overlapping handlers raise maxActive to 3.
			int nActive = System.Threading.Interlocked.Increment( ref nActiveThreads );
			// update maximum
			if( nActive > maxActive ) maxActive = nActive;
		}

		private void AcceptThreadStopping()
		{
			int nActive = System.Threading.Interlocked.Decrement( ref nActiveThreads );
		}

		private void HandleHttpConnection( Socket requestSocket )
		{
			try
			{
				// remove non-blocking to see if it is acceptable NetworkStream operation we need for HttpResponse
				requestSocket.Blocking = true;
				// Timeouts are in milliseconds, so a client silent for longer than
				// requestSocketTimeout makes a blocking read fail instead of holding the thread.
				requestSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, requestSocketTimeout);
				requestSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, requestSocketTimeout);

				InternalHttpConnection httpConnection = new InternalHttpConnection(requestSocket, this.Service);
				httpConnection.HandleHttpConnection();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Orders header names by their HeaderFieldType through CompareTo; names missing from the
	/// standard table are compared as Unknown types.
	/// </summary>
	internal class HeaderComparer : System.Collections.IComparer
	{
		private StandardHeaderFieldTypes standardHeaderFieldTypes;

		public HeaderComparer()
		{
			standardHeaderFieldTypes = StandardHeaderFieldTypes.GetInstance();
		}

		public int Compare( object x, object y )
		{
			string nameX = x as string;
			string nameY = y as string;

			// Both arguments must be strings; any other type, or null, throws ArgumentException
			// naming the offending parameter.
			if (nameX == null)
			{
				throw new ArgumentException("Incompatible type.", "x");
			}

			if (nameY == null)
			{
				throw new ArgumentException("Incompatible type.", "y");
			}

			HeaderFieldType condX = standardHeaderFieldTypes[nameX];
			HeaderFieldType condY = standardHeaderFieldTypes[nameY];

			return condX.CompareTo(condY);
		}
	}
}
