/*
 * Keeps the AIS web server's collaboration configuration in step with the AIS server by polling it
 * on a background thread. The constructor starts a background watch thread that, while the shared
 * volatile isRunning flag is set, creates a poll thread and joins it; while the flag is clear it
 * blocks on the running event until Start or Continue signals it. The poll thread fetches
 * collaborations through the services proxy every pollDelay milliseconds and hands each successful
 * result to ProcessCollaborations, which adds, changes or removes configurator entries. Pause or
 * Stop clears the flag, ending the poll loop after its current sleep.
 */
using System;
using System.Diagnostics;
using System.Threading;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Web.WebServer.Server.Log;

namespace LANSANIA.Web.WebServer.Server.AisServer
{
	public class AisServerPollThread
	{
		private Logging log;
		private AisWebServerConfigurator configurator;
		private WebServerServicesProxy webServerServices;
		/// <summary>
		/// Interval between polls in milliseconds; with the default of 10000 the AIS server is
		/// queried about every ten seconds plus the time each round itself takes.
		/// </summary>
		private int pollDelay = DEFAULT_POLL_DELAY; // millisecs

		protected Logging Log
		{ 
			get 
			{
				return log;
			}
		}

		private const int DEFAULT_POLL_DELAY = 10000;

		private Thread watchThread;
		private Thread pollThread;
		/// <summary>
		/// Signalled while polling is wanted, so the idle watch thread blocks on it instead of
		/// spinning; it is created unsignalled, so nothing is polled until Start or Continue.
		/// </summary>
		private ManualResetEvent running;
		/// <summary>
		/// Always holds the opposite state of running; it starts signalled because the object is
		/// created with polling off.
		/// </summary>
		private ManualResetEvent stopped; 

		/// <summary>
		/// Written on the caller's thread and read in the loops of the watch and poll threads, so
		/// it is volatile and each loop sees the latest value.
		/// </summary>
		private volatile bool isRunning;
		private bool IsRunning
		{
			get 
			{
				return isRunning;
			}
		}


		public AisServerPollThread( AisWebServerConfigurator aisWebServerConfigurator, 
			WebServerServicesProxy webServerServicesProxy)
		{
			log = Logging.GetInstance(GetType());
			configurator = aisWebServerConfigurator;
			webServerServices = webServerServicesProxy;
			isRunning = false;
			running = new ManualResetEvent(false);
			stopped = new ManualResetEvent(true);

			// Lives for the object's lifetime; as a background thread it does not keep the process
			// alive at shutdown.
			watchThread = new Thread(new ThreadStart(WatchThread));
			watchThread.IsBackground = true;
			watchThread.Name = "Poll Restart Thread";
			watchThread.Start();
		}

		/// <summary>
		/// Sets the flag before signalling running, so the woken watch thread sees IsRunning true
		/// and starts a poll thread rather than waiting again.
		/// </summary>
		public void Start()
		{
			isRunning = true;
			running.Set();
			stopped.Reset();
		}
		
		/// <summary>
		/// The poll thread checks the flag only at the top of its loop, so the pause takes effect
		/// after the current poll and sleep finish.
		/// </summary>
		public void Pause()
		{
			isRunning = false;
			running.Reset();
			stopped.Set();
		}

		/// <summary>
		/// Because running stays signalled, a watch thread that wakes before the flag is set just
		/// loops until it sees IsRunning true.
		/// </summary>
		public void Continue()
		{
			running.Set();
			stopped.Reset();
			isRunning = true;
		}

		/// <summary>
		/// Same steps as Pause; the watch thread stays alive, so a later Start or Continue resumes
		/// polling.
		/// </summary>
		public void Stop()
		{
			isRunning = false;
			running.Reset();
			stopped.Set();
		}

		/// <summary>
		/// Calls to these logging methods are kept only in builds that define LOG_ALL or the symbol
		/// for the matching level.
		/// </summary>
		[Conditional("LOG_ALL")]
		[Conditional("LOG_CRITICAL")]
		protected void LogCritical( string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_CRITICAL")]
		protected void LogCritical( Exception exception )
		{
		}

		[Conditional("LOG_CRITICAL")]
		[Conditional("LOG_ALL")]
		protected void LogCritical( Exception exception, string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		protected void LogError( string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		protected void LogError( Exception exception )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_ERROR")]
		protected void LogError( Exception exception, string message )
		{
		}

		[Conditional("LOG_WARNING")]
		[Conditional("LOG_ALL")]
		protected void LogWarning( string message )
		{
		}

		[Conditional("LOG_WARNING")]
		[Conditional("LOG_ALL")]
		protected void LogWarning( Exception exception )
		{
		}

		[Conditional("LOG_WARNING")]
		[Conditional("LOG_ALL")]
		protected void LogWarning( Exception exception, string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_INFORMATION")]
		protected void LogInformation( string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_INFORMATION")]
		protected void LogInformation( Exception exception )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_INFORMATION")]
		protected void LogInformation( Exception exception, string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_DEBUG")]
		protected void LogDebug( string message )
		{
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_ALL")]
		protected void LogDebug( Exception exception )
		{
		}

		[Conditional("LOG_DEBUG")]
		[Conditional("LOG_ALL")]
		protected void LogDebug( Exception exception, string message )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_TRACE")]
		protected void LogEnter( string method )
		{
		}

		[Conditional("LOG_ALL")]
		[Conditional("LOG_TRACE")]
		protected void LogLeave( string method )
		{
		}

		private void WatchThread()
		{
			// Never returns: each pass either runs one poll thread to completion or blocks until
			// polling is resumed.
			while (true)
			{
				if (IsRunning)
				{
					pollThread = new Thread(new ThreadStart(PollThread)); // New Thread instance needed after Join()
					pollThread.IsBackground = true;
					pollThread.Name = "LANSANIA Server Poll Thread";
					pollThread.Start();
					LogDebug("AisServerPollThread starting");
					// Blocks until the poll loop sees IsRunning false and exits.
					pollThread.Join();
					LogDebug("AisServerPollThread stopped");
				}
				else
				{
					running.WaitOne();
				}
			}
		}
		
		private void PollThread()
		{
			WebServerCollaborationInfo[] webServerCollaborations;
			// Only the first failure after a success is logged; for example three failed polls in
			// a row give one warning, and the next success re-arms it.
			bool logWarning = false;

			while (IsRunning)
			{
				try
				{
					webServerCollaborations = webServerServices.GetCollaborations();
					logWarning = false;
				}
				catch (Exception ex)
				{
					if (!logWarning)
					{
						LogWarning(ex);
						logWarning = true;
					}
					// On failure nothing is processed, so the configured collaborations are kept
					// until the next successful poll.
					webServerCollaborations = null;
				}

				if (webServerCollaborations != null)
				{
					ProcessCollaborations(webServerCollaborations);
				}

				webServerCollaborations = null; // give GC a chance
				// Also runs after a failed poll, so an unreachable server is retried at the same
				// interval rather than in a tight loop.
				Thread.Sleep(pollDelay);
			}
		}

		/// <summary>
		/// Every configured name goes into a set; each polled entry removes its name and is then
		/// added, changed or removed depending on whether it is configured and whether
		/// UseAisWebServer is set. Names left in the set are unknown to the server and are removed.
		/// Example: configured A and B, polled A (flag set, new URL) and C (flag set) gives A
		/// changed, C added and B removed.
		/// </summary>
		private void ProcessCollaborations(WebServerCollaborationInfo[] collaborations)
		{
			string[] allCollaborations = configurator.GetAllCollaborations();
			System.Collections.Hashtable coll = new System.Collections.Hashtable();
			// Hashtable.Add requires each configured name to be distinct.
			foreach (string s in allCollaborations)
			{
				// add -> remove collaborations that are handled correctly
				coll.Add(s, s);
			}

			foreach (WebServerCollaborationInfo wsci in collaborations)
			{
				// Hashtable.Remove does nothing for an absent key, so a collaboration that is new
				// on the server passes through here without effect.
				coll.Remove(wsci.CollaborationName);
				if (configurator.ExistsCollaboration(wsci.CollaborationName))
				{
					if (wsci.UseAisWebServer)
					{
						Uri currentUrl = null;
						string currentDir = null;
						Uri newUrl = null;
						try
						{
							currentUrl  = configurator.GetCollaborationUrl(wsci.CollaborationName);
							currentDir = configurator.GetCollaborationPhysicalDirectory(wsci.CollaborationName);
							newUrl = new Uri(wsci.CollaborationUrl);
						}
						catch (Exception ex)
						{
							LogError(ex);
							LogError(string.Format("Problem reading the collaboration '{0}'.", wsci.CollaborationName));
							// Skips only this entry; its name was already taken out of the set, so
							// it is not removed as invalid either.
							continue;
						}
						// Rewrites the entry only when the URL or the directory differs; the
						// static Equals accepts a null current URL, and the directory comparison
						// is exact and case-sensitive.
						if (!Equals(currentUrl, newUrl) || !string.Equals(currentDir, wsci.WebServiceDirectory))
						{
							try
							{
								configurator.ChangeCollaboration(wsci.CollaborationName, newUrl, wsci.WebServiceDirectory);
								string msg = "Changed the collaboration '{0}' from (Url ='{1}', PhysDir='{2}') to (Url='{3}', PhysDir='{4}').";
								LogInformation( string.Format (msg, 
									wsci.CollaborationName, currentUrl, currentDir, 
									newUrl, wsci.WebServiceDirectory ));
							}
							catch (Exception ex)
							{
								LogError(ex);
								string msg = "Problem modifying the collaboration '{0}' (Url='{1}', PhysDir='{2}').";
								LogError(string.Format(msg, wsci.CollaborationName, newUrl, wsci.WebServiceDirectory)); 
							}
						}
					}
					else
					{
						// remove the collaboration
						try
						{
							configurator.RemoveCollaboration(wsci.CollaborationName);
							string msg = "Removed collaboration '{0}'  (Url='{1}', PhysDir='{2}') from AIS web server.";
							LogInformation( string.Format(msg, wsci.CollaborationName, wsci.CollaborationUrl, wsci.WebServiceDirectory));
						}
						catch (Exception ex)
						{
							LogError(ex);
							string msg = "Problem deleting the collaboration '{0}'.";
							LogError(String.Format(msg, wsci.CollaborationName));
						}
					}
				}
				else
				{
					// An entry that is neither configured nor flagged for use needs no action.
					if (wsci.UseAisWebServer)
					{
						// Built inside the try, so a malformed URL is logged and the remaining
						// entries are still processed.
						Uri newUrl = null;
						try
						{
							newUrl = new Uri(wsci.CollaborationUrl);
							configurator.AddCollaboration(wsci.CollaborationName, newUrl, wsci.WebServiceDirectory);
							string msg = "Added the collaboration '{0}'  (URL='{1}' PhysDir='{2}') to AIS web server configuration.";
							LogInformation(string.Format(msg, wsci.CollaborationName, newUrl, wsci.WebServiceDirectory));
						}
						catch (Exception ex)
						{
							LogError(ex);
							string msg = "Problem adding the collaboration '{0}' (Url='{1}', PhysDir='{2}').";
							LogError(string.Format(msg, wsci.CollaborationName, newUrl, wsci.WebServiceDirectory)); 
						}
					}
				} // else
			} // foreach

			// Each removal is tried and logged on its own, so one failure does not stop the
			// remaining names.
			foreach(string collaborationName in coll.Keys)
			{
				try
				{
					configurator.RemoveCollaboration(collaborationName);
					string msg = "Removed invalid collaboration '{0}' from AIS web server.";
					LogInformation(String.Format(msg, collaborationName));
				}
				catch (Exception ex)
				{
					LogError(ex, "Exception");
					string msg = "Problem deleting the removed collaboration '{0}'.";
					LogError(String.Format(msg, collaborationName));
				}
			}

		}
	}
}
