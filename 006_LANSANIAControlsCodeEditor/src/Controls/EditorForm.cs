/*
 * Hosts a modal code editor around an ICodeEditorConfiguration: the constructor loads text, title,
 * icon and docked tool controls from it, Validate (button, menu or F5) calls its ValidateCode and
 * fills the error list, and OK stores the edited text in Code. Code is written only by OK; Reset,
 * wrapping and escaping change just the text box.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using LANSANIA.Controls.CodeEditor.Configuration;
using Syncfusion.Windows.Forms.Tools;

namespace LANSANIA.Controls.CodeEditor.Controls
{
    /// <summary>
    /// Edits the code of an ICodeEditorConfiguration: shows its title, icon and code (the default
    /// code when it has none), validates the text through ValidateCode and lists the errors, and
    /// docks the configuration's tool controls around the editor. OK writes the text back to Code;
    /// Cancel leaves Code unchanged.
    /// </summary>
    public class EditorForm : Form
    {
        private readonly ICodeEditorConfiguration config;
        private readonly ResourceManager resources = new ResourceManager(typeof(EditorForm));
        private IContainer components;
        private MenuStrip menu;
        private RichTextBox codeBox;
        private CompilerOutput output;
        private Splitter outputSplitter;
        private Panel buttonPanel;
        private Button validateButton;
        private Button okButton;
        private Button cancelButton;
        private DockingManager dockingManager;

        public EditorForm(ICodeEditorConfiguration config)
        {
            this.config = config;
            InitializeComponent();

            Text = config.Title;
            if (config.Icon != null)
                Icon = config.Icon;
            // A null Code falls back to DefaultCode, and both null give an empty editor.
            codeBox.Text = config.Code ?? config.DefaultCode ?? "";

            // Controls creates new controls on each read, so it is read once.
            EditorControlItem[] items = config.Controls;
            if (items != null)
            {
                foreach (EditorControlItem item in items)
                {
                    // Items without a control are skipped; the rest are labelled, docked with the
                    // item's style converted for the docking manager, then given their docking and
                    // auto-hide settings.
                    if (item.Control == null)
                        continue;
                    dockingManager.SetDockLabel(item.Control, item.Title);
                    dockingManager.DockControl(item.Control, this, DockingStyleConverter.ConvertDockingStyle(item.DockingStyle), item.DockingSize);
                    dockingManager.SetEnableDocking(item.Control, item.EnableDocking);
                    dockingManager.SetAutoHideMode(item.Control, item.AutoHide);
                }
            }
            // Added last, so the menu docks above the tool panels.
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void InitializeComponent()
        {
            components = new Container();
            dockingManager = new DockingManager(components);
            dockingManager.HostControl = this;

            codeBox = new RichTextBox();
            codeBox.Name = "codeBox";
            codeBox.Dock = DockStyle.Fill;
            codeBox.AcceptsTab = true;
            codeBox.WordWrap = false;
            codeBox.DetectUrls = false;
            codeBox.Font = (Font)resources.GetObject("codeBox.Font");

            output = new CompilerOutput(resources.GetString("output.Line"), resources.GetString("output.Column"),
                resources.GetString("output.Number"), resources.GetString("output.Text"));
            output.Name = "output";
            output.Dock = DockStyle.Bottom;
            output.Height = (int)resources.GetObject("output.Height");
            output.ErrorSelected += new CompilerOutputEventHandler(output_ErrorSelected);
            outputSplitter = new Splitter();
            outputSplitter.Dock = DockStyle.Bottom;

            validateButton = NewButton("validateButton", new EventHandler(Validate_Click));
            okButton = NewButton("okButton", new EventHandler(Ok_Click));
            cancelButton = NewButton("cancelButton", new EventHandler(Cancel_Click));
            buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = (int)resources.GetObject("buttonPanel.Height");
            buttonPanel.Controls.AddRange(new Control[] { validateButton, okButton, cancelButton });
            buttonPanel.Resize += delegate
            {
                cancelButton.Location = new Point(buttonPanel.Width - cancelButton.Width - 8, 6);
                okButton.Location = new Point(cancelButton.Left - okButton.Width - 6, 6);
                validateButton.Location = new Point(8, 6);
            };

            menu = new MenuStrip();
            ToolStripMenuItem codeMenu = new ToolStripMenuItem(resources.GetString("codeMenu.Text"));
            codeMenu.DropDownItems.Add(NewMenuItem("validateMenuItem", Keys.F5, new EventHandler(Validate_Click)));
            codeMenu.DropDownItems.Add(NewMenuItem("resetMenuItem", Keys.None, new EventHandler(Reset_Click)));
            if (HasOptionalItem(MenuItems.WrapAndIndent) || HasOptionalItem(MenuItems.XmlEscape))
                codeMenu.DropDownItems.Add(new ToolStripSeparator());
            if (HasOptionalItem(MenuItems.WrapAndIndent))
                codeMenu.DropDownItems.Add(NewMenuItem("wrapMenuItem", Keys.None, new EventHandler(Wrap_Click)));
            if (HasOptionalItem(MenuItems.XmlEscape))
                codeMenu.DropDownItems.Add(NewMenuItem("xmlEscapeMenuItem", Keys.None, new EventHandler(XmlEscape_Click)));
            menu.Items.Add(codeMenu);

            Controls.Add(codeBox);
            Controls.Add(outputSplitter);
            Controls.Add(output);
            Controls.Add(buttonPanel);
            ClientSize = (Size)resources.GetObject("$this.ClientSize");
            MinimumSize = new Size(400, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Name = "EditorForm";
        }

        /// <summary>
        /// Text comes from the resource "&lt;name&gt;.Text", e.g. "okButton.Text"; the size is
        /// fixed at 90 by 24 and the position is set later by the button panel's Resize handler.
        /// </summary>
        private Button NewButton(string name, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = resources.GetString(name + ".Text");
            button.Size = new Size(90, 24);
            button.Click += click;
            return button;
        }

        private ToolStripMenuItem NewMenuItem(string name, Keys shortcut, EventHandler click)
        {
            // The name serves both as the resource key and as the item's Name; Keys.None leaves
            // the item without a shortcut.
            ToolStripMenuItem item = new ToolStripMenuItem(resources.GetString(name + ".Text"), null, click, name);
            item.ShortcutKeys = shortcut;
            return item;
        }

        /// <summary>
        /// All (zero) asks for every optional item.
        /// </summary>
        private bool HasOptionalItem(MenuItems item)
        {
            // The explicit All test is needed because zero masked with any flag stays zero and
            // would match no item; otherwise every bit of the item must be set.
            return config.OptionalItems == MenuItems.All || (config.OptionalItems & item) == item;
        }

        /// <summary>
        /// Validates the editor's text and lists the result; true when it has no errors (warnings
        /// do not count).
        /// </summary>
        private bool ValidateCode()
        {
            // A null result counts as no errors. Warnings are listed but not counted: two errors
            // and a warning show three rows and a message formatted with 2, and the method returns
            // false.
            CompilerErrorCollection errors = config.ValidateCode(codeBox.Text) ?? new CompilerErrorCollection();
            int count = 0;
            foreach (CompilerError error in errors)
                if (!error.IsWarning)
                    count++;
            output.Fill(errors, count == 0 ? resources.GetString("Message_Valid") : string.Format(resources.GetString("Message_Errors"), count));
            return count == 0;
        }

        private void Validate_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor even when ValidateCode throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                ValidateCode();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            // Only a Yes answer replaces the text; Code itself stays unchanged until OK.
            if (MessageBox.Show(this, resources.GetString("Message_Reset"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                codeBox.Text = config.DefaultCode ?? "";
        }

        private void Wrap_Click(object sender, EventArgs e)
        {
            codeBox.WordWrap = !codeBox.WordWrap;
            ((ToolStripMenuItem)sender).Checked = codeBox.WordWrap;
        }

        private void XmlEscape_Click(object sender, EventArgs e)
        {
            // SecurityElement.Escape replaces <, >, &, " and ' in the selection with XML entities,
            // so a<b becomes a&lt;b.
            codeBox.SelectedText = SecurityElement.Escape(codeBox.SelectedText);
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            config.Code = codeBox.Text;
            // Setting DialogResult closes a form shown with ShowDialog, after Code has already
            // been stored.
            DialogResult = DialogResult.OK;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Selects the error's line (1-based) when it lies within the text.
        /// </summary>
        private void output_ErrorSelected(object sender, CompilerError error)
        {
            if (error.Line < 1 || error.Line > codeBox.Lines.Length)
                return;
            int start = codeBox.GetFirstCharIndexFromLine(error.Line - 1);
            codeBox.Select(start, codeBox.Lines[error.Line - 1].Length);
            codeBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the docking manager created in it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
