/*
 * Represents an item shown as a row in the console's result pane rather than in the scope tree.
 * Its handle field holds the result item ID that ScopeNode.UpdateResultView stores when it inserts
 * the row. RefreshItem and DeleteItem use that ID to update or remove the row. OnSelectResult
 * turns the node's Verb flags into console verb states when the row is selected.
 */
using System;

using MMC;


namespace LANSANIA.MMC.Library {
	public class ResultListNode : BaseNode {


		public ResultListNode (SnapinBase snapin) : base (snapin) {}


		public override void OnPropertyPageClosed (object sender, EventArgs e) {
			snapin.ClosePropertySheet (propertySheet);
		}


		//----------------------------------------------
		protected override void RefreshItem () {
			// The ID stays zero until the parent has inserted the row, so a refresh before that
			// does nothing.
			if (hScopeItem != IntPtr.Zero) {
				IResultData rd = Snapin.ResultViewConsole as IResultData;
				RESULTDATAITEM rdi = resultDataItem;
				rdi.itemID = hScopeItem;
				rdi.mask |= 0x26;
				rd.SetItem (ref rdi);
			}
		}


		//----------------------------------------------
		public override void DeleteItem () {
			//delete the item itself
			base.DeleteItem ();
			//delete the item on the right panel
			IResultData rd = Snapin.ResultViewConsole as IResultData;
			rd.DeleteItem (hScopeItem, FALSE);
		}


		public override void OnSelectResult () {
            IConsoleVerb verb;
			Snapin.ResultViewConsole.QueryConsoleVerb (out verb);

			// Each verb is enabled only if its flag is set in verbs; for example, verbs = Copy |
			// Delete enables copy and delete and disables the other five.
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_COPY, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Copy) != 0 ? BaseNode.TRUE : BaseNode.FALSE);
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_PASTE, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Paste) != 0 ? BaseNode.TRUE : BaseNode.FALSE);
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_DELETE, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Delete) != 0 ? BaseNode.TRUE : BaseNode.FALSE);

			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_RENAME, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Rename) != 0 ? BaseNode.TRUE : BaseNode.FALSE);
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_REFRESH, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Refresh) != 0 ? BaseNode.TRUE : BaseNode.FALSE);
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_PRINT, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Print) != 0 ? BaseNode.TRUE : BaseNode.FALSE);
			verb.SetVerbState ((int) ConsoleVerb.CONSOLE_VERB_CUT, (int) MMC_BUTTON_STATE.ENABLED, (verbs & Verb.Cut) != 0 ? BaseNode.TRUE : BaseNode.FALSE);

			events.Fire (OnSelectScopeKey, this, null);

			base.OnSelectResult ();
		}



	}

}
