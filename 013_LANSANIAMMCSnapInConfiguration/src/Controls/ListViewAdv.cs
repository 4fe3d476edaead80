/*
 * A ListView that raises a cancelable SelectedIndexChanging event before a mouse click or
 * navigation key changes the selection. WndProc catches left and right button-down messages, and
 * ProcessCmdKey catches input keys. Both skip the event when the selection cannot move: a click on
 * the item that is already first in the selection, Up/Home/PageUp at the top, or Down/End/PageDown
 * at the bottom. When a handler sets Cancel, the message or key is swallowed, so the base ListView
 * never sees it and the selection stays as it was.
 */
#region USING
using System;
using System.ComponentModel;

using System.Windows.Forms;

using System.Runtime.CompilerServices;
#endregion USING

namespace LANSANIA.MMC.SnapIn.Configuration.Controls
{
    public class ListViewAdv : System.Windows.Forms.ListView
    {
        #region CONSTANTS
        private const int WM_MOUSELEFTDOWN=0x201;
        private const int WM_MOUSERIGHTDOWN=0x204;
        #endregion

        #region PARTS
        private System.ComponentModel.Container components = null;
        #endregion PARTS

        #region PUBLIC CONSTRUCTORS
        public ListViewAdv()
        {

        }
        #endregion PUBLIC CONSTRUCTORS

        #region PUBLIC EVENTS
        public delegate void SelectedIndexChangingEventHandler(System.Object sender, System.ComponentModel.CancelEventArgs e);
        #endregion PUBLIC EVENT HANDLERS

        #region PRIVATE EVENT DEFENITIONS
        event SelectedIndexChangingEventHandler SelectedIndexChangingEvent;
        #endregion PRIVATE EVENT DEFENITIONS

        #region PUBLIC EVENT DECLERATIONS
        public event SelectedIndexChangingEventHandler SelectedIndexChanging
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // do not interleave on the backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.SelectedIndexChangingEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.SelectedIndexChangingEvent -= value;
            }
        }
        #endregion PUBLIC EVENT DECLERATIONS

        #region PRIVATE METHODS
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void WndProc( ref Message msg)
        {
            // Highlight overwriting fix
            if (msg.Msg == WM_MOUSELEFTDOWN || msg.Msg == WM_MOUSERIGHTDOWN)
            {
                // With no selection, the hit test is skipped and every button-down raises the
                // event, even one on empty space.
                if (this.SelectedItems.Count > 0)
                {
                    // LParam contains the mouse coordinates 
                    int x = unchecked((short)(int)msg.LParam) ;
                    int y = unchecked ((int) msg.LParam >> 16);
                    ListViewItem item = this.GetItemAt(x, y);

                    // We are interessted only in forthcoming switching
                    if (item != null && this.SelectedItems[0].Index == item.Index)
                    {
                        base.WndProc (ref msg);
                        return ;
                    }
                }
                
                // Returning without calling base drops the button-down, so the ListView never
                // selects the clicked item when a handler cancels.
                CancelEventArgs e = new CancelEventArgs(false);
                this.OnSelectedIndexChanging(e);
                if (e.Cancel)
                    return;
            }
                
            base.WndProc (ref msg);
        }
        #endregion PRIVATE METHODS

        #region PROTECTED METHODS
        protected void OnSelectedIndexChanging(System.ComponentModel.CancelEventArgs e)
        {
            // With no subscribers, Cancel stays false and the input goes through.
            if (this.SelectedIndexChangingEvent != null)
            {
                SelectedIndexChangingEvent(this, e);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys   keyData)
        {
			// A key that cannot move the selection, such as Up with item 0 selected, goes straight
			// to the base without raising the event, and any other input key raises it.
			if ( this.IsInputKey(keyData) && this.SelectedItems.Count > 0)
			{	
				switch(( keyData & Keys.KeyCode))
				{
					case Keys.Up: case Keys.Home: case Keys.Prior:
						if (this.SelectedItems[0].Index <= 0)
						{
							return base.ProcessCmdKey( ref msg, keyData);
						}
						break;
					case Keys.Down: case Keys.End: case Keys.Next:
						if  (this.SelectedItems[0].Index >= (this.Items.Count-1))
						{
							return base.ProcessCmdKey( ref msg, keyData);
						}
						break;
					default:
						break;
				}
				
				CancelEventArgs e = new CancelEventArgs(false);
				this.OnSelectedIndexChanging(e);
				// Returning true marks the key as handled, so a cancelled change leaves the
				// selection where it was.
				if (e.Cancel)
					return true;
			}
 
			// Convert.ToChar throws unless the key's name is a single character, so "A" becomes
			// 'A' while "Up" or "A, Shift" throws and is ignored; characters that IsInputChar
			// accepts are reported handled without reaching the base.
			try
			{
				if (this.IsInputChar( System.Convert.ToChar ( keyData.ToString() ) ))
				{
					return true;
				}
			}
			catch {}
			
			return base.ProcessCmdKey(ref msg, keyData); 
        }
        #endregion PROTECTED METHODS
    }
}
