using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Threading;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Carries the command whose Executed event fired; handlers can read it or replace it through
	/// the setter.
	/// </summary>
	internal class UICommandManagerEventArgs:EventArgs
	{
		UICommand cmd = null;
		public UICommandManagerEventArgs(UICommand command)
		{
			cmd = command;
		}
		public UICommand UICommand
		{
			get{return cmd;}
			set{cmd=value;}
		}
	}

	/// <summary>
	/// UICommandManager manages the collection of UICommand. It is responsible for registering new UICommandExecutor, updating the UICommand and
	/// provide the events for users to subscribe for the UICommandExecuted or UIEvents.
	/// </summary>
	internal class UICommandManager:Component
	{
		private UICommandsList commands = null;
		private Hashtable hashUICommandExecutors = null;
		private WaitCallback updateUICommandsCallback = null;
		private ManualResetEvent resetEvent = null;
		private bool updating=false;

		/// <summary>
		/// the public constructor of UICommandMangager
		/// </summary>
		public UICommandManager()
		{
			commands = new UICommandsList(this);
			hashUICommandExecutors = new Hashtable();
			updateUICommandsCallback = new WaitCallback(UpdateUICommands);
			// Executors are keyed by the exact runtime type name, so a subclass of MenuItem,
			// Button and so on finds no executor unless it is registered itself.
			RegisterUICommandExecutor(typeof(MenuItem),new MenuUICommandExecutor());
			RegisterUICommandExecutor(typeof(ToolBarButton),new ToolbarUICommandExecutor());
			RegisterUICommandExecutor(typeof(Button),new ButtonUICommandExecutor());
			RegisterUICommandExecutor(typeof(BarItem),new BarItemUICommandExecutor());

			resetEvent = new ManualResetEvent(false);
		}

		/// <summary>
		/// Gets a UICommandsList. This is the collection of the UICommand managed by UICommandManager
		/// </summary>
		public UICommandsList UICommands
		{
			get{return commands;}
		}

		/// <summary>
		/// Register a UICommandExecutor to manage a type of command instance by string.
		/// All the command instance will be registered in the executor in a WeakReferenced collection.
		/// </summary>
		/// <param name="strType">The type of command instance for executor to manage</param>
		/// <param name="executor">The UICommandExecutor will manage the type of command instance</param>
		internal void RegisterUICommandExecutor(string strType, UICommandExecutor executor)
		{
			// Hashtable.Add throws ArgumentException if the same key is registered twice.
			hashUICommandExecutors.Add(strType,executor);
		}

		/// <summary>
		/// Register a UICommandExecutor to manage a type of command instance by type.
		/// All the command instance will be registered in the executor in a WeakReferenced collection.
		/// </summary>
		/// <param name="strType">The type of command instance for executor to manage</param>
		/// <param name="executor">The UICommandExecutor will manage the type of command instance</param>
		internal void RegisterUICommandExecutor(Type t, UICommandExecutor executor)
		{
			hashUICommandExecutors.Add(t.ToString(),executor);
		}

		/// <summary>
		/// Get the associated UICommandExecutor by the command instance, the type of the command instance
		/// plays the role that look up the associated UICommandExecutor
		/// </summary>
		/// <param name="instance">The command instance</param>
		/// <returns></returns>
		internal UICommandExecutor GetUICommandExecutor(object instance)
		{
			// Returns null when no executor is registered for the exact runtime type; base types
			// are not searched.
			return hashUICommandExecutors[instance.GetType().ToString()] as UICommandExecutor;
		}

		internal ManualResetEvent UpdateEvent
		{
			get{return resetEvent;}
		}

		internal bool Updating
		{
			get{return updating;}
		}
		
		/// <summary>
		/// Idle event handler. It will use a thread to update the UICommands. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnIdle(object sender,EventArgs args)
		{
			// Each idle event queues its own work item, so the update runs on a thread-pool thread
			// rather than the thread that raised Idle.
			ThreadPool.QueueUserWorkItem(updateUICommandsCallback);
		}

		/// <summary>
		/// To update the UICommands immediately. Opposed with In Idle Time.
		/// </summary>
		public void Update()
		{
            // Runs the same pass synchronously on the calling thread.
            UpdateUICommands(null);
		}

		/// <summary>
		/// Update the UICommands in a working thread.
		/// </summary>
		/// <param name="state"></param>
		private void UpdateUICommands(Object state)
		{
			// set the event State
			resetEvent.Reset();
			// Updating stays true and UpdateEvent stays unsignaled for the whole pass, so code
			// waiting on UpdateEvent resumes only after Set below.
			updating = true;

			// Commands are visited in sorted key order; adding or removing commands during this
			// loop makes MoveNext throw InvalidOperationException.
			IDictionaryEnumerator enu = (IDictionaryEnumerator)commands.GetEnumerator();
			while (enu.MoveNext())
			{
				UICommand cmd = enu.Value as UICommand;
				if (cmd != null)
				{
					cmd.ProcessUpdates();
				}
			}
			updating = false;
			// notify the update is complete
			resetEvent.Set();
		}

		/// <summary>
		/// The method is assigned to the Executed event of the command instance.
		/// This method is not public and can only been update by the UICommandManager itself.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CmdExecuted(object sender, EventArgs e)
		{
		    // Create a copy of the event to work with.
		    UICommandManagerEventHandler onUICmdExecuted = UICommandExecuted;
		    // The local copy keeps the null check and the call on the same delegate even if the
		    // last handler unsubscribes in between.
		    if (onUICmdExecuted != null)
		        onUICmdExecuted(this, new UICommandManagerEventArgs((UICommand) sender));
		}
        
		public event UICommandManagerEventHandler UICommandExecuted;

		/// <summary>
		/// Internal class for store the UICommands, it is not to be shared.
		/// </summary>
		internal class UICommandsList : ICollection
		{
			/// <summary>
			/// Keyed by command.ToString(); two commands with the same string cannot both be
			/// stored.
			/// </summary>
			SortedList commands = null;
			UICommandManager cmdmgr = null;

			internal UICommandsList(UICommandManager amgr)
			{
				cmdmgr = amgr;
				commands = new SortedList();
			}

			internal UICommandManager Manager
			{
				get{return cmdmgr;}
				set{cmdmgr=value;}
			}
			#region ICollection 成员

			public object SyncRoot
			{
				get
				{
					return commands.SyncRoot;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return commands.IsSynchronized;
				}
			}

			public int Count
			{
				get
				{
					return commands.Count;
				}
			}

			public void CopyTo(Array array, int index)
			{
				commands.CopyTo(array,index);
			}

			#endregion

			#region IEnumerable 成员

			public IEnumerator GetEnumerator()
			{
				return commands.GetEnumerator();
			}

			#endregion

			public void Add(UICommand command)
			{
				command.Manager = Manager;
				// Throws ArgumentException on a duplicate key; by then Manager has already been
				// reassigned but the handler is not attached.
				commands.Add(command.ToString(),command);
				// Removing first keeps exactly one handler when the same command is added again;
				// delegates for the same target and method compare equal.
				command.Executed -= new EventHandler(Manager.CmdExecuted);
				command.Executed += new EventHandler(Manager.CmdExecuted);
			}

			public void Remove(String cmdTag)
			{
				// The tag must equal the command's ToString(); an unknown tag is a no-op.
				UICommand cmd = this[cmdTag];
				if (cmd != null)
				{
					cmd.Executed -= new EventHandler(Manager.CmdExecuted);
					commands.Remove(cmdTag);
				}
			}

			public bool Contains(string cmdTag)
			{
				return commands.Contains(cmdTag);
			}

			public UICommand this[string cmdTag]
			{
				get
				{
					// Returns null for a missing tag; a null tag makes SortedList throw
					// ArgumentNullException.
					return commands[cmdTag] as UICommand;
				}
			}
		}

	}
}
