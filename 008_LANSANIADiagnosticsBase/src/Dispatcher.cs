/*
 * Collects diagnostics entries and the dispatcher's own status messages in a synchronized queue,
 * then delivers them to a table of named publishers on one background thread that the constructor
 * starts. Publishers are created by reflection, configured from an XML string, started, and stored
 * under a unique identifier. Each step is itself queued as a base message. Diagnostics entries are
 * stamped with a UTC dispatch time and sent to each active publisher, while base messages reach
 * only publishers implementing IBaseInformationPublisher. A publisher that throws is briefly
 * deactivated, reported and reactivated, and ShutDown stops publishers one by one after the queue
 * has drained, then ends and joins the thread.
 */
using System ;
using System.IO ;
using System.Collections ;
using System.Reflection ;
using System.Threading ;
using System.Xml.Serialization ;

using LANSANIA.Diagnostics.Base.Helpers ;

namespace LANSANIA.Diagnostics.Base
{
	/// <summary>
	/// Derives from MarshalByRefObject, so remote callers reach this instance through a proxy
	/// instead of a serialized copy.
	/// </summary>
	public class Dispatcher : MarshalByRefObject, IDisposable
	{
		#region Constants
		/// <summary>
		/// Constant message key sent to the base publisher, identifies a failed publisher situation.
		/// </summary>
		private const string publisherfailed = "The publisher {0} has failed to publish a message" ;

		/// <summary>
		/// The format strings below take the publisher identifier as {0}; configurepublisher also
		/// takes the XML configuration string as {1}.
		/// </summary>
		private const string publisheradded = "The publisher {0} was added and started successfully" ;

		private const string publisherremoved = "The publisher {0} was shut down and removed successfully" ;

		private const string publisheraddfailed = "The publisher {0} couldn't be added to this dispatcher" ;

		private const string publishershutdown = "The publisher {0} will be shut down and removed due to dispatcher shutdown" ;

		private const string publishershutdownfailed = "The publisher {0} has failed on shutdown" ;

		private const string duplicatepublisher = "A publisher with the identifier {0} is already attached to this dispatcher instance. Try choosing an other identifier to attach this publisher." ;

		private const string configurepublisher = "Trying to configure publisher {0} with the configuration string {1}" ;

		private const string publisherinitfailed = "Failed to initialize the publisher {0}" ;
		#endregion
		#region declarations
		string identifier ;

		DiagnosticOptions diagnosticOptions ;

		/// <summary>
		/// Maps each identifier to a PublisherListEntry. Every access in this class happens inside
		/// lock (publishers.SyncRoot), which also keeps delivery apart from add, remove and Flush.
		/// </summary>
		Hashtable publishers ;

		/// <summary>
		/// Wrapped by Queue.Synchronized so any thread can enqueue, while only publisherThread
		/// dequeues.
		/// </summary>
		Queue messages ;

		Thread publisherThread ;

		ThreadStart publisherExecution ;

		/// <summary>
		/// Volatile, so the publishing thread sees the value ShutDown sets without taking a lock.
		/// </summary>
		volatile bool exitPublishing ;

		/// <summary>
		/// Auto-reset, so several Set calls made before the thread wakes collapse into one wake-up;
		/// that is why Publishing drains the whole queue each time.
		/// </summary>
		AutoResetEvent threadWakeup ;

		/// <summary>
		/// Set by the publishing thread whenever it has emptied the queue; ShutDown waits on it so
		/// each shutdown notice is delivered before its publisher is stopped.
		/// </summary>
		AutoResetEvent shutdownWait ;

		private bool disposed ;
		#endregion
		#region construction

		public Dispatcher ( ) : this ( DiagnosticOptions.All, "Default" ) { }

		public Dispatcher ( string identifier ) : this ( DiagnosticOptions.All, identifier ) { }

		/// <summary>
		/// The thread starts here, so messages are accepted as soon as construction returns;
		/// AboveNormal priority helps delivery keep pace with producing threads.
		/// </summary>
		public Dispatcher (DiagnosticOptions options, string identifier)
		{
			this.identifier = identifier ;
			diagnosticOptions = options ;
			publishers = new Hashtable ( ) ;
			messages = Queue.Synchronized ( new Queue () ) ;
			threadWakeup = new AutoResetEvent (false) ;
			shutdownWait = new AutoResetEvent (false) ;
			publisherExecution = new ThreadStart (Publishing) ;
			publisherThread = new Thread (publisherExecution) ;
			publisherThread.Name = "Publisher Thread for Dispatcher " + identifier ;
			publisherThread.Priority = ThreadPriority.AboveNormal ;
			publisherThread.Start ( ) ;
		}
		#endregion

		#region IDisposable Implementation

		public void Dispose ( )
		{
			// Pass true in dispose method to clean managed resources too and say GC to skip finalize in next line.
			Dispose ( true ) ;
			GC.SuppressFinalize ( this ) ;
		}

		/// <summary>
		/// The disposed flag turns repeated Dispose calls into no-ops, so ShutDown runs at most
		/// once through this path.
		/// </summary>
		private void Dispose ( bool disposing )
		{
			if ( disposed == false )
			{
				if ( disposing == true )
				{
					// Shut down all publishers and the publishing thread.
					ShutDown() ;
				}
				disposed = true ;
			}
		}

		#endregion
		#region read only properties

		public string Identifier
		{
			get	{	return identifier ;	}
		}

		public DiagnosticOptions DiagnosticOptions
		{
			get	{	return diagnosticOptions ;	}
		}

		/// <summary>
		/// Returns a synchronized wrapper over the live table, not a copy, so changes made through
		/// it affect this dispatcher directly.
		/// </summary>
		public Hashtable Publishers
		{
			get	{	return Hashtable.Synchronized(publishers) ;	}
		}

		#endregion

		#region MarshalByRef implementation

		/// <summary>
		/// A null lease makes the remoting object live indefinitely instead of expiring while
		/// clients still hold references.
		/// </summary>
		public override object InitializeLifetimeService ( )
		{
			return null ;
		}
		#endregion

		#region initialize publisher methods

		/// <summary>
		/// Create an publisher instance from an specific assembly. The publisher implementation assembly will be loaded by its assembly name.
		/// </summary>
		/// <param name="identifier"></param>
		/// <param name="typeName"></param>
		/// <param name="assemblyName"></param>
		/// <param name="configuration"></param>
		public void InitializePublisher(string identifier, string typeName, string assemblyName, string configuration)
		{
			try 
			{
				// GetType with true throws if the type is absent, so a bad assembly or type name
				// ends in the catch. There it is reported as a base message and never rethrown. An
				// instance that is not an IPublisher is dropped silently.
				Assembly assembly = Assembly.Load (assemblyName) ;

				Type type = assembly.GetType(typeName, true) ;

				object obj = Activator.CreateInstance(type) ;

				IPublisher publisher = obj as IPublisher ;

				if (publisher != null)
				{
					ConfigurePublisher (ref publisher, identifier, configuration) ;

					AddPublisher (identifier, publisher) ;
				}
			}
			catch (Exception e)
			{
				// The duplicate-identifier ApplicationException from AddPublisher also lands here,
				// so callers learn of every failure only through base publishers.
				Publish (e, String.Format(publisherinitfailed, identifier)) ;
			}
		}

		/// <summary>
		/// Create an publisher instance from an specific assembly. The publisher implementation assembly will be loaded with its absolute filename
		/// built from path and assemblyName. The path is appended to the appdomain private path.
		/// </summary>
		/// <param name="identifier"></param>
		/// <param name="typeName"></param>
		/// <param name="path"></param>
		/// <param name="assemblyName"></param>
		/// <param name="configuration"></param>
		public void InitializePublisher(string identifier, string typeName, string path, string assemblyName, string configuration)
		{
			try 
			{
				// Adding the folder to the private probing path lets dependencies of the publisher
				// assembly resolve from it; LoadFile then loads the exact file Path.Combine builds
				// from path and assemblyName.
				AppDomain.CurrentDomain.AppendPrivatePath (path) ;

				Assembly assembly = Assembly.LoadFile (Path.Combine (path, assemblyName)) ;

				Type type = assembly.GetType(typeName, true) ;

				object obj = Activator.CreateInstance(type) ;

				IPublisher publisher = obj as IPublisher ;

				if (publisher != null)
				{
					ConfigurePublisher (ref publisher, identifier, configuration) ;

					AddPublisher (identifier, publisher) ;
				}
			}
			catch (Exception e)
			{
				Publish (e, String.Format(publisherinitfailed, identifier)) ;
			}
		}

		/// <summary>
		/// Create an publisher instance from an specific class name. The type is looked up in the calling assembly.
		/// </summary>
		/// <param name="identifier"></param>
		/// <param name="typeName"></param>
		/// <param name="configuration"></param>
		public void InitializePublisher(string identifier, string typeName, string configuration)
		{
			try 
			{
				// GetCallingAssembly is the assembly whose code called this method, so typeName
				// must be defined there.
				Assembly assembly = Assembly.GetCallingAssembly () ;

				Type type = assembly.GetType(typeName, true) ;

				object obj = Activator.CreateInstance(type) ;

				IPublisher publisher = obj as IPublisher ;

				if (publisher != null)
				{
					ConfigurePublisher (ref publisher, identifier, configuration) ;

					AddPublisher (identifier, publisher) ;
				}
			}
			catch (Exception e)
			{
				Publish (e, String.Format(publisherinitfailed, identifier)) ;
			}
		}

		/// <summary>
		/// The publisher's current Configuration object is handed to the helper with the XML, and
		/// whatever it returns replaces it. This runs before AddPublisher, so Start sees the
		/// configured values.
		/// </summary>
		private void ConfigurePublisher (ref IPublisher publisher, string identifier, string configuration)
		{
			Publish (String.Format(configurepublisher, identifier, configuration)) ;

			object obj = publisher.Configuration ;

			obj = ObjectXmlSerialization.DeserializeXmlToObject (obj, configuration) ;

			publisher.Configuration = obj ;
		}
		#endregion

		#region ShutDown / Publisher Management

		public void ShutDown ( )
		{
			IPublisher publisher ;

			PublisherListEntry[] entries ;

			// Entries are copied under the lock so publishers can be stopped without holding it;
			// the publishing thread needs that lock to deliver the notices awaited below.
			lock (publishers.SyncRoot)
			{
				entries = new PublisherListEntry[publishers.Count] ;
				publishers.Values.CopyTo(entries, 0) ;
			}

			int i = entries.Length ;

			// shut down publishers in reverse order ..

			while (i-- > 0)
			{
				shutdownWait.Reset() ;

				PublisherListEntry publisherEntry = entries[i] ;

				try
				{
					Publish (String.Format(publishershutdown, publisherEntry.Identifier)) ;

					// Blocks until the publishing thread has drained the queue, including the
					// notice just queued. A call to ShutDown made on that thread, such as from
					// inside a publisher, would never return.
					shutdownWait.WaitOne () ;

					publisher = publisherEntry.Publisher ;

					// After Deactivate, Publisher returns null, so any later message skips this
					// entry while Stop runs. The entry stays deactivated until the table is
					// cleared.
					publisherEntry.Deactivate (String.Format(publishershutdown, publisherEntry.Identifier)) ;

					if (publisher != null)
					{
						publisher.Stop ( ) ;
					}
				}
				catch (Exception e)
				{
					Publish (e, String.Format(publishershutdownfailed, publisherEntry.Identifier)) ;
				}
			}

			lock (publishers.SyncRoot)
			{
				publishers.Clear () ;
			}

			// The extra Set wakes a thread waiting on an empty queue so it can see the flag and
			// leave its loop; Join then waits for that exit.
			exitPublishing = true ;

			threadWakeup.Set () ;	// fire this event in case no messages are in the queue yet

			publisherThread.Join () ; // wait until the publishing thread is finished ..
		}

		public void AddPublisher (string identifier, IPublisher publisher)
		{
			PublisherListEntry pentry ;

			lock (publishers.SyncRoot)
			{
				// A null or empty name becomes "Default Publisher", so a second unnamed publisher
				// counts as a duplicate.
				if ( (identifier == null) || (identifier.Equals(String.Empty)) )
				{
					identifier = "Default Publisher" ;
				}

				// This exception is thrown outside the try below, so it reaches the caller; the
				// notice is queued first.
				if (publishers.ContainsKey(identifier))
				{
					Publish (String.Format(duplicatepublisher, identifier)) ;

					throw new ApplicationException (String.Format(duplicatepublisher, identifier)) ;
				}

				// The lock stays held through Start, so delivery on the publishing thread waits
				// until the new publisher has started.
				try
				{
					pentry = new PublisherListEntry (identifier, publisher) ;

					publishers.Add (identifier, pentry) ;

					publisher.DispatcherName = this.Identifier ;

					publisher.PublisherName = identifier ;

					publisher.Start ( ) ;

					Publish (String.Format(publisheradded, identifier)) ;
				}
				catch (Exception e)
				{
					// If naming or Start throws, the entry is taken out again, which also calls
					// Stop on it. Monitor locks are reentrant, so RemovePublisher can take the
					// lock already held here.
					RemovePublisher (identifier) ;

					Publish (e, String.Format(publisheraddfailed, identifier)) ;
				}
			}
		}

		public void RemovePublisher (string identifier)
		{
			PublisherListEntry entry ;

			IPublisher publisher ;

			lock (publishers.SyncRoot)
			{
				try
				{
					// An unknown identifier does nothing and reports nothing.
					if (publishers.Contains(identifier))
					{
						entry = publishers[identifier] as PublisherListEntry ;

						if (entry != null)
						{
							// The entry leaves the table before Stop, so no further delivery
							// reaches it. If the entry is deactivated at this moment, Publisher
							// returns null and Stop is not called.
							publishers.Remove(identifier) ;

							Publish (String.Format(publisherremoved, identifier)) ;

							publisher = entry.Publisher ;

							if (publisher != null)
							{
								publisher.Stop ( ) ;
							}
						}
					}
				}
				catch (Exception e)
				{
					Publish (e, String.Format(publishershutdownfailed, identifier)) ;
				}
			}
		}

		public bool ContainsPublisher (string identifier)
		{
			bool containsPublisher ;

			lock (publishers.SyncRoot)
			{
				containsPublisher = publishers.Contains (identifier) ;
			}

			return containsPublisher ;
		}
		#endregion

		#region Publish

		public void Publish (DiagnosticsEntry diagnosticsEntry)
		{
			PublisherEntry entry = new PublisherEntry (diagnosticsEntry) ;

			Publish (entry) ;
		}

		/// <summary>
		/// Runs on the calling thread under the same lock as delivery, so it never overlaps a
		/// fan-out. It does not wait for the queue, so entries still queued are not yet delivered
		/// when it flushes.
		/// </summary>
		public void Flush ( )
		{
			IPublisher publisher ;

			lock (publishers.SyncRoot)
			{
				foreach (PublisherListEntry entry in publishers.Values)
				{
					try
					{
						publisher = entry.Publisher ;

						if (publisher != null)
						{
							publisher.Flush () ;
						}
					}
					catch (Exception e)
					{
						entry.Deactivate (e.Message) ;

						Publish (e, String.Format(publisherfailed, entry.Identifier)) ;

						entry.Activate () ;
					}
				}
			}
		}

		/// <summary>
		/// These overloads queue base messages about the dispatcher itself, which only
		/// IBaseInformationPublisher implementations receive.
		/// </summary>
		protected internal void Publish (string message)
		{
			PublisherEntry entry = new PublisherEntry (message, null) ;

			Publish (entry) ;
		}

		protected internal void Publish (Exception exception)
		{
			PublisherEntry entry = new PublisherEntry (null, exception) ;

			Publish (entry) ;
		}

		protected internal void Publish (Exception exception, string message)
		{
			PublisherEntry entry = new PublisherEntry (message, exception) ;

			Publish (entry) ;
		}

		private void Publish (PublisherEntry entry)
		{
			// Enqueuing before Set means the woken thread always finds the entry.
			messages.Enqueue (entry) ;

			threadWakeup.Set () ;
		}

		private void Publishing ( )
		{
			while (!exitPublishing)
			{
				threadWakeup.WaitOne () ;

				// Drains everything, including failure reports the loop queues itself, before
				// signalling shutdownWait.
				while (messages.Count != 0)
				{
					PublisherEntry pEntry = messages.Dequeue () as PublisherEntry ;

					if (pEntry != null)
					{
						IPublisher publisher ;

						if (pEntry.IsBaseMessage)
						{
							lock (publishers.SyncRoot)
							{
								IBaseInformationPublisher bpublisher ;

								foreach (PublisherListEntry entry in publishers.Values)
								{
									try
									{	
										bpublisher = entry.Publisher as IBaseInformationPublisher ;

										if (bpublisher != null)
										{
											// At most one of the three calls matches; an entry
											// with neither message nor exception is skipped.
											if ((pEntry.BaseException == null) && (pEntry.BaseMessage != null))
											{
												bpublisher.Publish (pEntry.BaseMessage) ;
											}

											if ((pEntry.BaseException != null) && (pEntry.BaseMessage == null))
											{
												bpublisher.Publish (pEntry.BaseException) ;
											}

											if ((pEntry.BaseException != null) && (pEntry.BaseMessage != null))
											{
												bpublisher.Publish (pEntry.BaseException, pEntry.BaseMessage) ;
											}
										}
									}
									catch (Exception e)
									{
										// Deactivate records the reason and raises the count. The
										// entry is reactivated once the report is queued, so the
										// next message is offered to it again.
										entry.Deactivate (e.Message) ;

										// Without this check, a base publisher failing on a
										// failure report would queue a new report for each
										// failure, endlessly.
										if (!IsPublisherFailedReport (pEntry.BaseMessage))
										{
											Publish (e, String.Format(publisherfailed, entry.Identifier)) ;
										}

										entry.Activate () ;
									}
								}
							}
						}
						else
						{
							// Stamped once before fan-out, so every publisher sees the same
							// dispatch time.
							pEntry.DiagnosticsEntry.dispatcherTime = DateTime.UtcNow ;

							lock (publishers.SyncRoot)
							{
								foreach (PublisherListEntry entry in publishers.Values)
								{
									try
									{	
										publisher = entry.Publisher ;

										if (publisher != null)
										{
											publisher.Publish (pEntry.DiagnosticsEntry) ;
										}
									}
									catch (Exception e)
									{
										entry.Deactivate (e.Message) ;

										Publish (e, String.Format(publisherfailed, entry.Identifier)) ;

										entry.Activate () ;
									}
								}
							}
						}
					}
				}

				// Signalled after every drain, not only during ShutDown. exitPublishing is checked
				// only after a drain, so messages queued before the final wake-up are still
				// delivered.
				shutdownWait.Set () ;
			}
		}

		/// <summary>
		/// Splits the template at {0} and matches the text before and after it. For example, "The
		/// publisher File has failed to publish a message" starts with "The publisher " and ends
		/// with " has failed to publish a message", so it counts for any identifier.
		/// </summary>
		private static bool IsPublisherFailedReport (string message)
		{
			int index = publisherfailed.IndexOf ("{0}") ;

			return (message != null)
				&& message.StartsWith (publisherfailed.Substring (0, index), StringComparison.Ordinal)
				&& message.EndsWith (publisherfailed.Substring (index + 3), StringComparison.Ordinal) ;
		}
		#endregion

		#region PublisherListEntry inner class

		/// <summary>
		/// Wraps a publisher with an on/off switch: while it is deactivated, Publisher returns null
		/// and every delivery, flush and stop path skips it. DeactivationCount and
		/// LastDeactivationReason keep a running history.
		/// </summary>
		public class PublisherListEntry
		{
			bool activated ;

			bool alwaysEnabled ;

			string identifier ;

			string lastdeactivationReason ;

			IPublisher publisher ;

			int deactivationCount ;

			public PublisherListEntry (string identifier, IPublisher publisher)
			{
				this.publisher = publisher ;

				this.identifier = identifier ;

				activated = true ;
			}

			/// <summary>
			/// Same as the two-argument form, but also stores the flag that AlwaysEnabled returns.
			/// </summary>
			public PublisherListEntry (string identifier, IPublisher publisher, bool alwaysEnabled)
			{
				this.publisher = publisher ;

				this.identifier = identifier ;

				activated = true ;

				this.alwaysEnabled = alwaysEnabled ;
			}

			public void Deactivate (string reason)
			{
				activated = false ;

				deactivationCount ++ ;

				lastdeactivationReason = reason ;
			}

			public void Activate ( )
			{
				activated = true ;
			}

			public IPublisher Publisher
			{
				get
				{
					if (activated == false)
					{
						return null ;
					}
					else
					{
						return publisher ;
					}
				}
			}

			public string Identifier
			{
				get	{	return identifier ;	}
			}

			public int DeactivationCount
			{
				get	{	return deactivationCount ;	}
			}

			public string LastDeactivationReason
			{
				get { return lastdeactivationReason ; }
			}

			public bool AlwaysEnabled
			{
				get	{	return alwaysEnabled ;	}
			}
		}
		#endregion

		#region PublisherEntry inner class

		/// <summary>
		/// A queue item of one of two kinds, chosen by constructor: a DiagnosticsEntry for all
		/// publishers, or a base message and/or exception for base publishers. IsBaseMessage tells
		/// Publishing which path to take.
		/// </summary>
		private class PublisherEntry
		{
			DiagnosticsEntry diagnosticsEntry ;

			string baseMessage ;

			Exception baseException ;

			bool isBaseMessage ;

			public PublisherEntry (DiagnosticsEntry diagnosticsEntry)
			{
				this.diagnosticsEntry = diagnosticsEntry ;

				isBaseMessage = false ;
			}

			public PublisherEntry (string message, Exception exception)
			{
				isBaseMessage = true ;

				baseMessage = message ;

				baseException = exception ;
			}

			public DiagnosticsEntry DiagnosticsEntry
			{
				get	{	return diagnosticsEntry ;	}
			}

			public string BaseMessage
			{
				get	{	return baseMessage ;	}
			}

			public Exception BaseException
			{
				get	{	return baseException ;	}
			}

			public bool IsBaseMessage
			{
				get	{	return isBaseMessage ;	}
			}
		}
		#endregion
	}
}
