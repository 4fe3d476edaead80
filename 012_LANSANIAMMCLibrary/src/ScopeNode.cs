/*
 * Base for nodes in the console's scope tree that own a list of child nodes. Scope children become
 * tree items under this node, and other children become result-pane rows while this node is
 * selected. InsertItem and DeleteSubItem keep the list and the console in step. BeginUpdate and
 * EndUpdate batch changes, so DoUpdate inserts pending tree items and rebuilds the rows once at
 * the end. Each child's console handle is written back into that child, and later refreshes and
 * deletes rely on it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MMC;


namespace LANSANIA.MMC.Library {

	[ Serializable ]
	public abstract class ScopeNode : BaseNode {

		private int updateTransaction = 0;

		/// <param name="snapin">Links the node to the snapin</param>
		public ScopeNode (SnapinBase snapin): base (snapin) {}


		public virtual bool HasScopeSubItems () {
			return false;
		}


		public override string DisplayName {
			get { return base.DisplayName; }
			set {
				base.DisplayName = value;
				RefreshItem ();
			}
		}


		protected override void RefreshItem () {
			if (HScopeItem != IntPtr.Zero) {
				IConsoleNameSpace2 scopeView = Snapin.ConsoleNameSpace;
				SCOPEDATAITEM sdi = scopeDataItem;
				sdi.ID = HScopeItem;
				sdi.mask |= 0x4E;
				sdi.cChildren = NumChildren == 0 ? FALSE : TRUE;
				scopeView.SetItem (ref sdi);
			}
		}


		public void BeginUpdate () {
			updateTransaction++;
		}


		/// <summary>
		/// Calls nest: Begin, Begin, End leaves the count at 1 and does nothing, and the second End
		/// reaches 0 and runs DoUpdate. An End without a Begin also updates, since the count never
		/// drops below 0.
		/// </summary>
		public void EndUpdate () {
			if (updateTransaction > 0) {
				updateTransaction--;
			}
			if (updateTransaction == 0) {
				DoUpdate ();
			}

		}


		public void InsertItem (BaseNode node) {
			if (Children == null) return;

			childNodes.Add (node);
			// Result items have no scope item of their own; their ParentNode is this node.
			node.ParentHScopeItem = HScopeItem;
            
			SCOPEDATAITEM sdi = new SCOPEDATAITEM ();
			
			// Without a console handle, sdi keeps nState 0, so the child is only listed and is
			// shown later by UpdateScopeView or UpdateResultView.
			if (HScopeItem != IntPtr.Zero) {

				IConsoleNameSpace2 scopeView = Snapin.ConsoleNameSpace;
				
				sdi.mask = LANSANIA.MMC.Library.Snapin.SDI_STATE;
				sdi.ID = HScopeItem;
				scopeView.GetItem (ref sdi);
			}
			
			// update view if parent node is not hidden
			if (sdi.nState != 0) {
				InsertItemIntoScopeView (node);
				if (updateTransaction == 0) {
					UpdateResultView ();
				}
			}
		}


		private void InsertItemIntoScopeView (BaseNode node) {
			if (node is ScopeNode) {
				IConsoleNameSpace2 scopeView = Snapin.ConsoleNameSpace;

				SCOPEDATAITEM sdi = node.scopeDataItem;
				sdi.mask |= LANSANIA.MMC.Library.Snapin.SDI_CHILDREN;
				sdi.relativeID = HScopeItem;
				sdi.cChildren = node.NumChildren == 0 ? FALSE : TRUE;
				// The console returns the new item's handle in sdi.ID, and the child keeps it as
				// its own HScopeItem.
				scopeView.InsertItem (ref sdi);
				node.HScopeItem = sdi.ID;
				node.ParentHScopeItem = HScopeItem;
			}
		}


		protected virtual void UpdateScopeView () {

			if (childNodes == null) return;

			if (updateTransaction == 0) {
				foreach (BaseNode node in childNodes) {
					// A zero handle marks a child not yet inserted into the tree, so each child is
					// inserted only once.
					if (node.HScopeItem == IntPtr.Zero) {
						InsertItemIntoScopeView (node);
					}
				}
			}
		}


		public override void OnShow (bool show) {
			base.OnShow (show);
			UpdateResultView ();
		}


		/// <summary>
		/// Rebuilds the rows from scratch, and only while this node is the selected one and shows a
		/// list view. Every row is deleted and each non-scope child is re-inserted, so a child's
		/// stored row ID changes on each rebuild.
		/// </summary>
		protected virtual void UpdateResultView () {
			if (selectedBaseNode == null) return;
			if (selectedBaseNode != this) return;
			if (childNodes == null) return;
			if (ViewMode <= ViewMode.NoWindow) return;
			IResultData resultView = Snapin.ResultViewConsole as IResultData;
			resultView.DeleteAllRsltItems ();

			RESULTDATAITEM rsltDataItem;
			foreach (BaseNode node in childNodes) {
				if (!(node is ScopeNode)) {
					rsltDataItem = node.resultDataItem;
					resultView.InsertItem (ref rsltDataItem);
					node.HScopeItem = rsltDataItem.itemID;
					node.ParentHScopeItem = HScopeItem;
				}
			}
			RestoreSortOrder ();
		}


		private void DoUpdate () {
			UpdateScopeView ();
			UpdateResultView ();
		}


		public virtual void DeleteAllSubItems () {
			if (ViewMode == ViewMode.Message) {
				return;
			}
			foreach (BaseNode node in childNodes) {
				snapin.Unregister (node);
			}
			childNodes.Clear ();

			{
				IConsoleNameSpace2 scopeView = Snapin.ConsoleNameSpace;
				scopeView.DeleteItem (HScopeItem, FALSE);
			}

			
		}


		public void DeleteSubItem(BaseNode node) {
			childNodes.Remove (node);
			if (node is ScopeNode) {
				IConsoleNameSpace2 scopeView = Snapin.ConsoleNameSpace;
				scopeView.DeleteItem (node.HScopeItem, TRUE);
			}
			else {
				UpdateResultView ();
			}
		}


		public override void DeleteItem () {
			//delete the item itself
			base.DeleteItem ();
			//delete the item on the left panel
			IConsoleNameSpace2 scopeView = (IConsoleNameSpace2) Snapin.Console;
			scopeView.DeleteItem (hScopeItem, TRUE);

			//refresh +/- signs 
			BaseNode node = Snapin.FindNodeByHScope (ParentHScopeItem);
			SCOPEDATAITEM sdi;
			sdi = new SCOPEDATAITEM  ();
			sdi.ID = node.HScopeItem;
			sdi.mask = LANSANIA.MMC.Library.Snapin.SDI_CHILDREN;
			sdi.cChildren = node.NumChildren;
			scopeView.SetItem (ref sdi);
		}


		public virtual void RestoreSortOrder () {
		}


	}
}
