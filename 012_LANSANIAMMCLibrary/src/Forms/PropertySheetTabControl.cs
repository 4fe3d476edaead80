using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library.Forms
{
	/// <summary>
	/// Tab control with possibility to cancel tab page selection change
	/// </summary>
	public class PropertySheetTabControl : System.Windows.Forms.TabControl
	{
		/// <summary>
		/// OnSelectedIndexChanging event
		/// </summary>
		private CheckValidation selectedIndexChangingEvent;

		/// <summary>
		/// Event handler for when the selected tab page has been changed.
		/// </summary>
		private EventHandler tabPageChangedEvent;

		/// <summary>
		/// Default constructor
		/// </summary>
		public PropertySheetTabControl()
		{
			// Subscribe to this event in order to subsequently notify any listeners
			// who have informed they want to know when this has changed.
			SelectedIndexChanged += new EventHandler(DoSelectedIndexChanged);
		}

		/// <summary>
		/// Event is raised when selected index is about to be changed
		/// </summary>
		public event CheckValidation OnSelectedIndexChangingEvent
		{
			add
			{
				selectedIndexChangingEvent += value;
			}
			remove
			{
				selectedIndexChangingEvent -= value;
			}
		}

		/// <summary>
		/// Event handler to subscribe to receive notification when tab page
		/// has been changed.
		/// </summary>
		public event EventHandler OnTabPageChangedEvent
		{
			add
			{
				tabPageChangedEvent += value;
			}
			remove
			{
				tabPageChangedEvent -= value;
			}
		}

		/// <summary>
		/// Overrides tha base.WndProc
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			const int WM_NOTIFY = 0x204e;
			// This is the TCN_SELCHANGING notification code read as unsigned.
			const uint TCN_SELCHANGING = 0xfffffdd8;

			if(m.Msg==WM_NOTIFY)
			{
				NMHDR nmhdr = new NMHDR();
				// For WM_NOTIFY, LParam points to an NMHDR, and its code field identifies the
				// notification.
				nmhdr =(NMHDR)Marshal.PtrToStructure(m.LParam, nmhdr.GetType());

				if(nmhdr.code == TCN_SELCHANGING)
				{
					if(selectedIndexChangingEvent != null)
					{
						// fire an event and block the change if validation fails
						if(!selectedIndexChangingEvent())
						{
							// A nonzero result for TCN_SELCHANGING tells the native tab control to
							// keep the current tab.
							m.Result = new System.IntPtr(1);
							return;
						}
					}
				}
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// Overrides tha base.ProcessDialogKey
		/// </summary>
		/// <param name="keyData"></param>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) 
		{
			int selectedIndex, desiredindex;

			selectedIndex = SelectedIndex;

			// Ctrl+Tab and Ctrl+Shift+Tab are handled here so that keyboard tab switching also
			// runs validation.
			if (	(keyData == (Keys.Tab | Keys.Control)) 
				||	(keyData == (Keys.Tab | Keys.Control | Keys.Shift) )
				)
			{
				// With no validation subscriber the key is still consumed, and the tab does not
				// change.
				if(selectedIndexChangingEvent != null)
				{
					if(selectedIndexChangingEvent())
					{
						if ( keyData == (Keys.Tab | Keys.Control ) )
						{
							// Navigation wraps around. Example: with 3 tabs, Ctrl+Tab on index 2
							// goes to 0, and Ctrl+Shift+Tab on index 0 goes to 2.
							if (selectedIndex == this.TabPages.Count - 1)
								desiredindex = 0;
							else
								desiredindex = selectedIndex + 1;
						}
						else
						{
							if (selectedIndex == 0)
								desiredindex = this.TabPages.Count - 1;
							else
								desiredindex = selectedIndex  -1;
						}
						this.SelectedIndex = desiredindex;
					}
				}
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}


		/// <summary>
		/// Method handler of the selected tab page changed event.  Sends out notification
		/// appropriately.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The event arguments relating to the event.</param>
		private void DoSelectedIndexChanged(object sender, EventArgs e)
		{
			// If someone else is listening to our notifications, tell them that this
			// event has been raised.
			if (tabPageChangedEvent != null)
			{
				// Notify the subscribers of this event.
				tabPageChangedEvent(this, null);
			}
		}
	}
}
