using System;
using System.Collections;
using MMC;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// Scope node that inserts its column headers into the result view.
	/// </summary>
	public class ScopeHeaderNode : LANSANIA.MMC.Library.ScopeNode
	{
		/// <summary>
		/// Created lazily by Headers; stays null until Headers is read, so UpdateHeader then
		/// inserts nothing.
		/// </summary>
		private ArrayList headers;

		/// <summary>
		/// Columns header description
		/// </summary>
		public ArrayList Headers
		{
			get 
			{
				if(headers == null)
				{
					headers = new ArrayList();
				}
				return headers;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="snapin"></param>
		protected ScopeHeaderNode(SnapinBase snapin) : base(snapin) { }

		internal void UpdateHeader()
		{
			if( headers == null ) { return; }
			// Nodes in message view mode get no columns inserted.
			if( this.ViewMode.Equals( LANSANIA.MMC.Library.ViewMode.Message ) ) { return; }

			IHeaderCtrl2 headCtrl = (IHeaderCtrl2)Snapin.ResultViewConsole;
			int i = 0;

			foreach(MMCColumnHeader column in headers)
			{
				// Columns go in at indexes 0, 1, 2, ... in the order they were added to Headers.
				headCtrl.InsertColumn(i++, column.Title, (int)column.Format, column.Width);
			}
		}

		/// <summary>
		/// Called when the node is shown on the screen
		/// </summary>
		/// <param name="show"></param>
		public override void OnShow(bool show)
		{
			// Headers are inserted before the base handler runs, so the columns are in place when
			// the base show logic runs.
			UpdateHeader();
			base.OnShow (show);
		}
	}

}
