/*
 * Builds a modal list of every way to map a link's value: one row per correlation direction and
 * one per association found on any entity of any application. A leading "none" row is preselected.
 * The caller may preselect an existing choice with SelectCorrelation, shows the dialog, and reads
 * SelectedCorrelation after OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// Lets the user pick the correlation or association that maps the source value of a link to
	/// its target value. Correlations are offered in both directions when they are bidirectional.
	/// The first row, "none", removes the link's correlation.
	/// </summary>
	internal class CorrelationForm : Form
	{
		private ListView list = new ListView();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CorrelationForm));

		public CorrelationForm(DesignerControlContext context, TransformationProperty source, TransformationProperty target)
		{
			// The title gets an empty source caption when source is null; target must not be null.
			Text = string.Format(resources.GetString("$this.Text"), source == null ? string.Empty : source.Caption, target.Caption);
			ClientSize = new Size(560, 300);
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));

			list.SetBounds(8, 8, 544, 252);
			list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.HideSelection = false;
			// With single selection, selecting a row deselects the previous one, which is how
			// SelectCorrelation replaces the preselected none row.
			list.MultiSelect = false;
			list.Columns.Add(resources.GetString("columnName.Text"), 160);
			list.Columns.Add(resources.GetString("columnType.Text"), 90);
			list.Columns.Add(resources.GetString("columnDirection.Text"), 70);
			list.Columns.Add(resources.GetString("columnDescription.Text"), 220);
			// A double-click on any row, "none" included, accepts the dialog.
			list.DoubleClick += delegate { if (list.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
			okButton.SetBounds(392, 268, 76, 24);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Text = resources.GetString("okButton.Text");
			okButton.DialogResult = DialogResult.OK;
			cancelButton.SetBounds(476, 268, 76, 24);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Text = resources.GetString("cancelButton.Text");
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { list, okButton, cancelButton });

			ArrayList buckets = new ArrayList();
			// Example: correlations A (bidirectional) and B plus one association C give buckets A,
			// A inverted, B and C, listed in four rows after "none".
			foreach (CorrelationBase correlation in context.Collaboration.Correlations)
			{
				CorrelationBucket bucket = new CorrelationBucket();
				bucket.Correlation = correlation;
				buckets.Add(bucket);
				if (correlation.Bidirectional)
				{
					bucket = new CorrelationBucket();
					bucket.Correlation = correlation;
					bucket.Inverted = true;
					buckets.Add(bucket);
				}
			}
			foreach (AdapterBase application in context.Collaboration.Applications)
			{
				foreach (EntityBase entity in application.Entities)
				{
					foreach (AssociationBase association in entity.Associations)
					{
						CorrelationBucket bucket = new CorrelationBucket();
						bucket.Association = association;
						buckets.Add(bucket);
					}
				}
			}
			buckets.Sort(new CorrelationBucketComparer());

			// The "none" row has no Tag, so SelectedCorrelation's as-cast returns null for it.
			list.Items.Add(new ListViewItem(resources.GetString("noneItem.Text")));
			foreach (CorrelationBucket bucket in buckets)
			{
				ListViewItem item = new ListViewItem(new string[] {
					bucket.DisplayName, bucket.Type.ToString(),
					resources.GetString(bucket.Inverted ? "directionInverted" : "directionForward"), bucket.Description });
				item.Tag = bucket;
				list.Items.Add(item);
			}
			list.Items[0].Selected = true;
		}

		/// <summary>
		/// Preselects the row of the named correlation in the given direction.
		/// </summary>
		public void SelectCorrelation(string name, bool inverted)
		{
			foreach (ListViewItem item in list.Items)
			{
				CorrelationBucket bucket = item.Tag as CorrelationBucket;
				// Matches on Name and direction. With no match, the current selection stays; when
				// several rows match, the last one ends up selected.
				if (bucket != null && bucket.Name == name && bucket.Inverted == inverted)
				{
					item.Selected = true;
					item.EnsureVisible();
				}
			}
		}

		/// <summary>
		/// The chosen correlation, or null when "none" is chosen.
		/// </summary>
		public CorrelationBucket SelectedCorrelation
		{
			// Also null when no row is selected.
			get { return list.SelectedItems.Count == 0 ? null : list.SelectedItems[0].Tag as CorrelationBucket; }
		}
	}
}
