/*
 * A fixed-size dialog that adds source/target value pairs to the Correlation passed to the
 * constructor. For each side, the constructor decides whether the user picks from a combo box or
 * types into a text box. FillArrayLists fills the combo boxes with the provider's identities that
 * are not yet correlated. Apply, OK and Cancel all go through onApply, which checks each side with
 * CheckValue, rejects pairs that already exist and calls Correlation.Add. An exception in the
 * constructor or a button handler shows the errorMessage field and calls deactivateWindow, which
 * leaves only Cancel enabled and sets HasErrors.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration;
using Res = LANSANIA.Server.Extension.Correlation.UI.TableBased.Resources.Res;

namespace LANSANIA.Server.Extension.Correlation.UI.TableBased
{
	/// <summary>
	/// Summary description for AddCorrelation.
	/// </summary>
	public class AddCorrelation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pairs are written into this correlation as soon as onApply accepts them, while the
		/// dialog is still open.
		/// </summary>
		private Correlation correlation;

		/// <summary>
		/// Null when the side is a manual value table; its combo box flag then stays false, so that
		/// side uses a text box.
		/// </summary>
		private IIdentityProvider sourceIdentityProvider;
		private IIdentityProvider targetIdentityProvider;
		private string sourceName;
		private string targetName;
		/// <summary>
		/// Candidate values for the combo boxes: the provider's identity values, minus those
		/// already used in the correlation.
		/// </summary>
		private ArrayList sourceElements;
		private ArrayList targetElements;
		/// <summary>
		/// A combo box is used only for a provider with at most this many identities; a larger
		/// provider falls back to free text.
		/// </summary>
		private const int maxNumberOfIdentities = 10;

		/// <summary>
		/// Set only in the constructor. They decide which input control is visible, whether
		/// FillArrayLists reads identities, and which control's text CheckValue uses.
		/// </summary>
		private bool fillSourceComboBox;
		private bool fillTargetComboBox;

		/// <summary>
		/// Set only by deactivateWindow and exposed through HasErrors.
		/// </summary>
		private bool hasErrors = false;

		public bool HasErrors
		{
			get 
			{
				return hasErrors;
			}
		}
		#region Controls
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.ComboBox cbxSource;
		private System.Windows.Forms.ComboBox cbxTarget;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Label lblHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Error Bearbeitung
		/// <summary>
		/// Shown by every catch block that calls deactivateWindow; FillArrayLists may replace
		/// errorMessage with a more specific text first.
		/// </summary>
		private string errorCaption = Res.GetString("CorrelationPropertyPage.Error");
		private string errorMessage = Res.GetString("AddCorrelation.Error");

		#endregion

		public AddCorrelation(Correlation _correlation)
		{
			try
			{
				this.correlation = _correlation;
				InitializeComponent();
				string headerSource;
				string headerTarget;
				if(correlation.IsSourceManual)
				{
					sourceName = correlation.SourceManualValueTableName;
					// A manual side has no provider, so its label shows only the table name after
					// a leading line break, making both label forms two lines long.
					headerSource = Environment.NewLine + sourceName + ":";
					sourceIdentityProvider = null;

				}
				else
				{
					sourceName = correlation.SourceIdentityProvider.IdentityProviderName.IdentityName;
					headerSource = Res.GetString("CorrelationPropertyPage.Source") + ":" + Environment.NewLine + correlation.SourceIdentityProvider.IdentityProviderName.IdentityName;
					sourceIdentityProvider = correlation.SourceIdentityProvider;
					// With 7 identities CheckCount returns true and the source gets a combo box;
					// with 11 it returns false and the source gets a text box.
					fillSourceComboBox = CheckCount(sourceIdentityProvider, true);
				}
				if(correlation.IsTargetManual)
				{
					targetName = correlation.TargetManualValueTableName;
					headerTarget = Environment.NewLine + targetName + ":";
					targetIdentityProvider = null;
				}
				else
				{
					targetName = correlation.TargetIdentityProvider.IdentityProviderName.IdentityName;
					headerTarget = Res.GetString("CorrelationPropertyPage.Target") + ":" + Environment.NewLine + correlation.TargetIdentityProvider.IdentityProviderName.IdentityName;
					targetIdentityProvider = correlation.TargetIdentityProvider;
					fillTargetComboBox = CheckCount(targetIdentityProvider, !correlation.Bidirectional);
				}
				lblSource.Text = headerSource;
				lblTarget.Text = headerTarget;

				lblHeader.Text = String.Format(Res.GetString("AddCorrelation.Description"), sourceName, targetName);
			
				cbxSource.Visible = fillSourceComboBox;
				cbxTarget.Visible = fillTargetComboBox;
				txtSource.Visible = !fillSourceComboBox;
				txtTarget.Visible = !fillTargetComboBox;
				// Must run after the flags are set, because it reads them to decide which
				// providers to enumerate.
				FillArrayLists();
			}
			catch (Exception e)
			{
				MessageBox.Show(errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				deactivateWindow();
			}
		}

		/// <summary>
		/// Returns true when the provider has at most maxNumberOfIdentities identities. Both
		/// branches read NumberOfIdentities, so distinct does not change the result.
		/// </summary>
		private bool CheckCount(IIdentityProvider identityProvider, bool distinct)
		{
			int count;
			if(distinct)
				count = identityProvider.NumberOfIdentities;
			else
				count = identityProvider.NumberOfIdentities;
			if(count <= maxNumberOfIdentities)
				return true;
			return false;
		}

		/// <summary>
		/// Builds each list in two passes: it collects every identity value of the provider, then
		/// removes each value already used in the correlation, using ArrayList.Remove's Equals
		/// match. For example, provider values 1, 2, 3 with source 2 already correlated leave 1 and
		/// 3 in the source list.
		/// </summary>
		private void FillArrayLists()
		{
			sourceElements = new ArrayList();
			targetElements = new ArrayList();

			if(fillSourceComboBox)
			{
				IteratorBaseIdentity sourceIterator = sourceIdentityProvider.GetIdentityIterator();

				// Stores a more specific text in the field that the constructor's catch block
				// shows.
				if(sourceIterator == null)
					errorMessage = Res.GetString("Correlation.SourceIterator.NotImplemented");

				while(sourceIterator.Read())
					sourceElements.Add(sourceIterator.Identity.Value.Value);

			}

			if(fillTargetComboBox)
			{
				IteratorBaseIdentity targetIterator = targetIdentityProvider.GetIdentityIterator();

				if(targetIterator == null)
					errorMessage = Res.GetString("Correlation.TargetIterator.NotImplemented");

				while(targetIterator.Read())
					targetElements.Add(targetIterator.Identity.Value.Value);

			}

			// The correlation iterator is read only when at least one combo box is in use.
			if(fillSourceComboBox || fillTargetComboBox)
			{
				IteratorBaseCorrelation correlationIterator = correlation.GetCorrelationIterator();
				while(correlationIterator.Read())
				{
					object correlationValue;
					if(fillSourceComboBox)
					{
						correlationValue = ((Identity)correlationIterator.SourceCorrelatedValue).Value.Value;
						sourceElements.Remove(correlationValue);
					}
					// Target values are removed only for bidirectional correlations; otherwise a
					// target value stays selectable and can be paired with several source values.
					if(fillTargetComboBox && correlation.Bidirectional)
					{
						correlationValue = ((Identity)correlationIterator.TargetCorrelatedValue).Value.Value;
						targetElements.Remove(correlationValue);
					}
				}
				// The items are cleared before they are added, so refilling does not duplicate
				// entries.
				if(fillSourceComboBox)
				{
					cbxSource.Items.Clear();
					for(int i=0;i<sourceElements.Count;i++)
						cbxSource.Items.Add(sourceElements[i]);
				}
				if(fillTargetComboBox)
				{
					cbxTarget.Items.Clear();
					for(int i=0;i<targetElements.Count;i++)
						cbxTarget.Items.Add(targetElements[i]);
				}
			}
		}




		/// <summary>
		/// Turns one side's input into the value handed to Correlation. For a manual side it
		/// returns an Int32 or the raw string, depending on type. For a provider side it returns an
		/// Identity built from the combo box or text box text and checked with Exists. If any check
		/// fails, it shows a message box and returns null.
		/// </summary>
		private object CheckValue(bool isManual, Type type, string txtValue, string cbxValue, IIdentityProvider identityProvider, bool fillComboBox, string identityName)
		{
			object returnValue = null;
			object textValue = null;
			// This local hides the errorMessage field, so validation texts never reach the catch
			// blocks. Each assignment first checks Length == 0, so only the first error found is
			// kept.
			String errorMessage = "";

			if(isManual)
			{
				if(type.Equals(typeof(Int32)))
				{
					try
					{
						// Convert.ToInt32 throws on empty or non-numeric text such as "12a", so an
						// empty numeric field is reported with MsgNumericValue rather than
						// MsgEmptyValue.
						returnValue = Convert.ToInt32(txtValue);
					}
					catch(Exception e)
					{
						if(errorMessage.Length == 0)
							errorMessage = String.Format(Res.GetString("AddCorrelation.MsgNumericValue"), identityName);
					}
				}
				else
				{
					if(txtValue.Length == 0 && errorMessage.Length == 0)
						errorMessage = String.Format(Res.GetString("AddCorrelation.MsgEmptyValue"), identityName);
					returnValue = txtValue;
				}
			}
			else
			{
				
				if(fillComboBox)
				{
					if(cbxValue.Length == 0 && errorMessage.Length == 0)
						errorMessage = String.Format(Res.GetString("AddCorrelation.MsgEmptyValue"), identityName);
					textValue = cbxValue;
			
				}
				else
				{
					if(txtValue.Length == 0 && errorMessage.Length == 0)
						errorMessage = String.Format(Res.GetString("AddCorrelation.MsgEmptyValue"), identityName);
					textValue = txtValue;
				}
				// The Identity gets a value of the provider's own type; for example, the text "5"
				// becomes the int 5 for an Int32 provider.
				if(identityProvider.IdentityValueType.Equals(typeof(System.Int32)))
				{
					try
					{
						returnValue = new Identity(identityProvider, Convert.ToInt32(textValue));
					}
					catch(Exception e)
					{
						if(errorMessage.Length == 0)
							errorMessage = String.Format(Res.GetString("AddCorrelation.MsgNumericValue"), identityName);
					}
				}
				else
					returnValue = new Identity(identityProvider, Convert.ToString(textValue));
			
				// An exception from Exists is reported the same way as a missing identity; an
				// earlier message, if any, takes precedence.
				try
				{
					if(!identityProvider.Exists((Identity)returnValue) && errorMessage.Length == 0)
						errorMessage = String.Format(Res.GetString("AddCorrelation.MsgNotExist"), identityName);
				}
				catch(Exception e)
				{
					if(errorMessage.Length == 0)
						errorMessage = String.Format(Res.GetString("AddCorrelation.MsgNotExist"), identityName);
			
				}
			}
		

			if (errorMessage.Length > 0) 
			{
				MessageBox.Show(errorMessage, Res.GetString("AddCorrelation.MsgCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return returnValue;
		}
		/// <summary>
		/// Disables only Apply and OK, so Cancel can still close the dialog.
		/// </summary>
		private void deactivateWindow()
		{
			this.btnApply.Enabled = false;
			this.btnOk.Enabled = false;
			hasErrors = true;
		}

		/// <summary>
		/// Returns true only when a new pair was added. The target is checked only after the source
		/// passed, so each click shows at most one validation message.
		/// </summary>
		private bool onApply(object sender, System.EventArgs e)
		{
			object sourceValue = null;
			object targetValue = null;

			sourceValue = CheckValue(correlation.IsSourceManual, correlation.SourceType, txtSource.Text, cbxSource.Text, correlation.SourceIdentityProvider, fillSourceComboBox, sourceName);
			if(sourceValue != null)
			{
				targetValue= CheckValue(correlation.IsTargetManual, correlation.TargetType, txtTarget.Text, cbxTarget.Text, correlation.TargetIdentityProvider, fillTargetComboBox, targetName);
			}
			if (sourceValue != null && targetValue != null) 
			{
				try
				{
					// A source value that is already correlated is rejected whatever the target
					// is; for bidirectional correlations, the target is also checked through
					// ExistInverted.
					if (correlation.Exist(sourceValue)) 
					{
						// Wertepaar bereits korreliert
						MessageBox.Show(String.Format(Res.GetString("AddCorrelation.MsgCorrealtionAlreadyExists"), sourceName), Res.GetString("AddCorrelation.MsgCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						if(correlation.Bidirectional && correlation.ExistInverted(targetValue))
						{
							MessageBox.Show(String.Format(Res.GetString("AddCorrelation.MsgCorrealtionAlreadyExists"), targetName), Res.GetString("AddCorrelation.MsgCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							correlation.Add(sourceValue, targetValue);
							// Removes the used values from the combo boxes by the same rule
							// FillArrayLists applies, so the lists match the correlation without
							// being refilled.
							if(fillSourceComboBox)
								cbxSource.Items.Remove(((Identity)sourceValue).Value.Value);
							if(fillTargetComboBox && correlation.Bidirectional)
								cbxTarget.Items.Remove(((Identity)targetValue).Value.Value);
							return true;
						}
					}
				}
				catch (Exception ae)
				{
					// Failures from Exist or Add are reported with their own message and do not
					// disable the dialog, unlike exceptions that reach the button handlers.
					MessageBox.Show(String.Format(Res.GetString("AddCorrelation.MsgErrorOccoured"), ae.Message), Res.GetString("AddCorrelation.MsgCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCorrelation));
			this.txtSource = new System.Windows.Forms.TextBox();
			this.txtTarget = new System.Windows.Forms.TextBox();
			this.cbxSource = new System.Windows.Forms.ComboBox();
			this.cbxTarget = new System.Windows.Forms.ComboBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.lblTarget = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblHeader = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtSource
			// 
			resources.ApplyResources(this.txtSource, "txtSource");
			resources.ApplyResources(this.txtSource, "txtSource");
			this.txtSource.Name = "txtSource";
			// 
			// txtTarget
			// 
			resources.ApplyResources(this.txtTarget, "txtTarget");
			resources.ApplyResources(this.txtTarget, "txtTarget");
			this.txtTarget.Name = "txtTarget";
			// 
			// cbxSource
			// 
			resources.ApplyResources(this.cbxSource, "cbxSource");
			resources.ApplyResources(this.cbxSource, "cbxSource");
			this.cbxSource.Name = "cbxSource";
			// 
			// cbxTarget
			// 
			resources.ApplyResources(this.cbxTarget, "cbxTarget");
			resources.ApplyResources(this.cbxTarget, "cbxTarget");
			this.cbxTarget.Name = "cbxTarget";
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.Name = "lblSource";
			// 
			// lblTarget
			// 
			resources.ApplyResources(this.lblTarget, "lblTarget");
			resources.ApplyResources(this.lblTarget, "lblTarget");
			this.lblTarget.Name = "lblTarget";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblHeader
			// 
			resources.ApplyResources(this.lblHeader, "lblHeader");
			resources.ApplyResources(this.lblHeader, "lblHeader");
			this.lblHeader.Name = "lblHeader";
			// 
			// AddCorrelation
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.cbxTarget);
			this.Controls.Add(this.cbxSource);
			this.Controls.Add(this.txtTarget);
			this.Controls.Add(this.txtSource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			resources.ApplyResources(this, "$this");
			this.Name = "AddCorrelation";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Keeps the dialog open after a successful add and clears all four inputs for the next
		/// pair; a rejected pair leaves the input in place for correction.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (onApply(sender, e)) 
				{
					this.txtSource.Text = "";
					this.cbxSource.Text = "";
					this.txtTarget.Text = "";
					this.cbxTarget.Text = "";
				}
			}
			catch (Exception ae)
			{
				MessageBox.Show(errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				deactivateWindow();
			}
		}

		/// <summary>
		/// Closes only when the pair was added; a rejected pair keeps the dialog open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (onApply(sender, e)) 
				{
					Close();
					return;
				}
			}
			catch (Exception ae)
			{
				MessageBox.Show(errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				deactivateWindow();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(cbxSource.Text.Length >0 || txtSource.Text.Length >0 || cbxTarget.Text.Length >0 || txtTarget.Text.Length >0)
				{
					// Yes saves and closes only if onApply succeeds, No discards the input and
					// closes, and Cancel keeps the dialog open.
					DialogResult ansprache = MessageBox.Show(Res.GetString("AddCorrelation.MsgClose"), Res.GetString("AddCorrelation.MsgCloseCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
					if(ansprache == DialogResult.Yes)
					{
						if(onApply(sender, e))
							Close();
					}
					else if(ansprache == DialogResult.No)
					{
						Close();
					}
				}
				else
					Close();
			}
			catch (Exception ae)
			{
				MessageBox.Show(errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				deactivateWindow();
			}
		}
	}
}
