/*
 * Shows a table-based correlation's stored source/target pairs in a two-column list and edits them
 * directly in the store. Adding, deleting and Apply each end in FillCorrelations, which clears the
 * list and rereads the pairs through either the plain or the filtered iterator. The filter lives
 * only in this control. Choosing one only enables Apply, and the list is reread with it when Apply
 * runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Extension.Correlation.UI.TableBased.Resources;

namespace LANSANIA.Server.Extension.Correlation.UI.TableBased
{
	/// <summary>
	/// Mapping page of a table-based correlation: lists the stored source/target pairs, optionally
	/// narrowed by a filter (AddFilter), adds pairs (AddCorrelation) and deletes the selected ones.
	/// Pairs are written to the store at once; Apply lists them again with the current filter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CorrelationPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		private PropertyPage page;
		private Correlation correlation;
		/// <summary>
		/// Null means no filter: all pairs are listed and the filter label is empty.
		/// </summary>
		private Filter filter;
		private ListView lvCorrelations;
		private Label lblFilter;

		public CorrelationPropertyPage()
		{
			Size = new Size(420, 300);
			lvCorrelations = new ListView();
			lvCorrelations.View = View.Details;
			lvCorrelations.FullRowSelect = true;
			lvCorrelations.HideSelection = false;
			lvCorrelations.Location = new Point(8, 8);
			lvCorrelations.Size = new Size(404, 224);
			lvCorrelations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lblFilter = new Label();
			lblFilter.Location = new Point(8, 238);
			lblFilter.Size = new Size(404, 20);
			lblFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(lvCorrelations);
			Controls.Add(lblFilter);
			// The names drive each button's Name, its resource key and the handler at the same
			// index, so both arrays must stay in the same order.
			string[] buttons = { "Add", "Delete", "Filter" };
			EventHandler[] handlers = { new EventHandler(OnAddClicked), new EventHandler(OnDeleteClicked), new EventHandler(OnFilterClicked) };
			for (int i = 0; i < buttons.Length; i++)
			{
				Button button = new Button();
				button.Name = "btn" + buttons[i];
				button.Text = Res.GetString("CorrelationPropertyPage.btn" + buttons[i]);
				// Buttons sit 82 pixels apart at x = 170, 252 and 334, each 78 wide. The last one
				// ends at 412, the list's right edge (8 + 404).
				button.Location = new Point(170 + i * 82, 266);
				button.Size = new Size(78, 24);
				button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				button.Click += handlers[i];
				Controls.Add(button);
			}
		}

		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				correlation = (Correlation)page.Component;
				page.OnInitializeFormEvent += new EventHandler(OnInitForm);
				page.OnApplyEvent += new EventHandler(OnApply);
			}
		}

		private string SourceName
		{
			// A manual source shows its value table name; otherwise the identity provider's
			// identity name is used. The result appears in the column header and is passed to the
			// filter dialog.
			get { return correlation.IsSourceManual ? correlation.SourceManualValueTableName : correlation.SourceIdentityProvider.IdentityProviderName.IdentityName; }
		}

		private string TargetName
		{
			get { return correlation.IsTargetManual ? correlation.TargetManualValueTableName : correlation.TargetIdentityProvider.IdentityProviderName.IdentityName; }
		}

		private void OnInitForm(object sender, EventArgs e)
		{
			// Columns are added here rather than in the constructor, because the names need the
			// correlation, which is only known once PropertyPage has been set.
			lvCorrelations.Columns.Add(Res.GetString("CorrelationPropertyPage.Source") + ": " + SourceName, 200, HorizontalAlignment.Left);
			lvCorrelations.Columns.Add(Res.GetString("CorrelationPropertyPage.Target") + ": " + TargetName, 200, HorizontalAlignment.Left);
			FillCorrelations();
		}

		private void OnApply(object sender, EventArgs e)
		{
			FillCorrelations();
		}

		private void FillCorrelations()
		{
			lvCorrelations.Items.Clear();
			IteratorBaseCorrelation iterator = filter == null
				? correlation.GetCorrelationIterator()
				: correlation.GetCorrelationIteratorFiltered(filter.SourceElement, filter.TargetElement, filter.Method);
			// A null iterator is treated as having no pairs.
			while (iterator != null && iterator.Read())
			{
				ListViewItem item = new ListViewItem(new string[] {
					Tools.GetStringFromCorrelationValue(iterator.SourceCorrelatedValue),
					Tools.GetStringFromCorrelationValue(iterator.TargetCorrelatedValue) });
				// The raw source value is kept in Tag so that Delete receives the key itself, not
				// its display string.
				item.Tag = iterator.SourceCorrelatedValue;
				lvCorrelations.Items.Add(item);
			}
			// The format receives the source element, the method and the target element, in that
			// order.
			lblFilter.Text = filter == null ? "" : String.Format(Res.GetString("CorrelationPropertyPage.FilterActive"), filter.SourceElement, filter.Method, filter.TargetElement);
		}

		private void OnAddClicked(object sender, EventArgs e)
		{
			using (AddCorrelation dialog = new AddCorrelation(correlation))
			{
				// The dialog result is ignored. The list is reread either way, since the dialog is
				// given the correlation itself.
				dialog.ShowDialog(this);
			}
			FillCorrelations();
		}

		private void OnDeleteClicked(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvCorrelations.SelectedItems)
			{
				// Each selected pair is deleted by its source value, directly in the store,
				// without waiting for Apply.
				correlation.Delete(item.Tag);
			}
			FillCorrelations();
		}

		private void OnFilterClicked(object sender, EventArgs e)
		{
			// An existing filter is passed in so the dialog opens showing its values.
			using (AddFilter dialog = filter == null ? new AddFilter(SourceName, TargetName) : new AddFilter(filter, SourceName, TargetName))
			{
				dialog.ShowDialog(this);
				// The dialog's filter replaces the current one whatever the dialog result; a null
				// value removes filtering.
				filter = dialog.filter;
			}
			// The new filter takes effect only when Apply runs FillCorrelations.
			page.ActivateApply();
		}
	}
}
