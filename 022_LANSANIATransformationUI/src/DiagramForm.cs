/*
 * Hosts one MappingDiagram that fills a borderless window which refuses to close, and hands it out
 * both as IMappingContainer and as its concrete type. The form tracks the selected mapping
 * component: SelectedComponentChanged fires when the selection changes, and
 * SelectedComponentUpdated fires when RequestUpdate names that same component. Once a
 * DesignerControlContext is assigned, its SortSettingsChanged event re-sorts the diagram. Bulk
 * changes should be wrapped in SuspendDiagramLayout and ResumeDiagramLayout, and the second call
 * also repaints the diagram.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI
{
    internal class DiagramForm : Form, IDesignerForm
    {
        public event EventHandler SelectedComponentChanged;
        public event EventHandler SelectedComponentUpdated;
        private System.ComponentModel.Container components = null;
        private IMappingComponent selectedComponent;
        private DesignerControlContext context;

        private MappingDiagram mappingDiagram;
        
        #region Construction

        public DiagramForm()
        {
            this.InitializeComponent();
            // The handler cancels every close request, so the user cannot close the window;
            // releasing it goes through Dispose instead.
            this.Closing += new CancelEventHandler(DiagramForm_Closing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only; the value becomes the form's Text.
        /// </summary>
        public string Header 
        {
            set 
            {
                this.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = 
                new System.Resources.ResourceManager(typeof (DiagramForm));

            this.mappingDiagram = new LANSANIA.Transformation.UI.Controls.MappingDiagram();
            this.SuspendLayout();
            // 
            // mappingDiagram
            // 
            this.mappingDiagram.AutoScroll = true;
            this.mappingDiagram.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(250)), ((System.Byte)(235)));
            this.mappingDiagram.ContainerId = "0";
            this.mappingDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingDiagram.Location = new System.Drawing.Point(0, 0);
            this.mappingDiagram.Name = "mappingDiagram";
            this.mappingDiagram.Size = new System.Drawing.Size(432, 381);
            this.mappingDiagram.TabIndex = 0;
            // 
            // DiagramForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 381);
            this.ControlBox = false;
            this.Controls.Add(this.mappingDiagram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiagramForm";
            this.ShowInTaskbar = false;
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Get reference to diagram
        /// </summary>
        public IMappingContainer MappingContainer 
        {
            get
            {
                return mappingDiagram;
            }
        }

        /// <summary>
        /// Get reference to diagram. NEEDED for Max/Min to determine overlapping parents
        /// Should be replaced with MappingContainer when refreshed
        /// </summary>
        public MappingDiagram Diagram 
        {
            get 
            {
                return mappingDiagram;
            }
        }


        public void ClearDiagram() 
        {
            mappingDiagram.ClearDiagram();
        }

        /// <summary>
        /// Must be paired with ResumeDiagramLayout; until then the form defers layout of its
        /// controls.
        /// </summary>
        public void SuspendDiagramLayout() 
        {
            this.SuspendLayout();
        }

        public void ResumeDiagramLayout() 
        {
            // Invalidate(true) also repaints the diagram's child controls, not only the diagram
            // surface.
            this.ResumeLayout();
            // Need to force redraw for lines
            mappingDiagram.Invalidate(true);
        }

        #region Events
        private void DiagramForm_Closing(object sender, CancelEventArgs e)
        {
            // prevent the user from closing the diagram
            e.Cancel = true;
        }
        #endregion

        #region IDesignerForm Members

        public IMappingComponent SelectedComponent
        {
            get { return selectedComponent; }
            set 
            {
                IMappingComponent oldComponent=selectedComponent;
                selectedComponent = value;
                // This is a reference comparison, so assigning the component that is already
                // selected raises nothing. Changing from a component to null, or from null to a
                // component, does raise the event.
                if (oldComponent!=value) 
                {
                    OnSelectedComponentChanged(EventArgs.Empty);
                }
            }
        }
        
        private void OnSelectedComponentChanged(EventArgs e) 
        {
            if (SelectedComponentChanged!=null) 
            {
                SelectedComponentChanged(this,e);
            }
        }

        private void OnSelectedComponentUpdated(EventArgs e) 
        {
            if (SelectedComponentUpdated!=null) 
            {
                SelectedComponentUpdated(this,e);
            }
        }

        public void RequestUpdate(IMappingComponent component)
        {
            // An update request for any component other than the current selection is ignored, so
            // SelectedComponentUpdated always refers to SelectedComponent.
            if (SelectedComponent == component) 
            {
                OnSelectedComponentUpdated(EventArgs.Empty);
            }
        }

        public DesignerControlContext Context
        {
            get { return context; }
            set 
            {
                // Detaching from the previous context first means only the newest context can
                // trigger a sort. It also keeps a repeated assignment of the same context from
                // adding a second handler.
                if (context!=null) 
                {
                    context.SortSettingsChanged -= new EventHandler(context_SortSettingsChanged);
                }
                if (value!=null) 
                {
                    this.context = value;
                    context.SortSettingsChanged += new EventHandler(context_SortSettingsChanged);
                }
            }
        }

        private void context_SortSettingsChanged(object sender, EventArgs e)
        {
            // Every sort-setting change on the assigned context re-sorts the whole diagram.
            mappingDiagram.Sort();
        }
        #endregion
    }
}
