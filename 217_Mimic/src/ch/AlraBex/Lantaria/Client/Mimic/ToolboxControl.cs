/*
 * Shows a designer toolbox while a mimic document is the selected UI control, and a "no tools"
 * label otherwise. Selection changes arrive from the assigned IUiControlSelector. Selecting a
 * MimicDocumentContainer binds the toolbox to that document area's designer and fills the toolbox
 * items. The items are filled once only, from the first document seen, and are kept for all later
 * documents.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using Lormenix.FormDesigner;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class ToolboxControl : DevExpress.XtraEditors.XtraUserControl
    {
        private IUiControlSelector m_uiControlSelector;
        /// <summary>
        /// Set once the items have been added; afterwards LazyPrepareToolBox returns at once.
        /// </summary>
        private bool m_lormenixToolboxInitialized;

        public IUiControlSelector UiControlSelector
        {
            get
            {
                return m_uiControlSelector;
            }
            // Moves the handler from the old selector to the new one; assigning null stops all
            // toolbox updates.
            set
            {
                if (m_uiControlSelector != null)
                {
                    m_uiControlSelector.UiControlSelectionChanged -= OnUiControlSelectionChanged;
                }
                m_uiControlSelector = value;
                if (m_uiControlSelector != null)
                {
                    m_uiControlSelector.UiControlSelectionChanged += OnUiControlSelectionChanged;
                }
            }
        }

        public Designer Designer
        {
            get { return m_lormenixToolbox.Designer; }
            set { m_lormenixToolbox.Designer = value; }
        }

        public ToolboxControl()
        {
            InitializeComponent();
        }

        private void OnUiControlSelectionChanged(object sender, EventArgs<Control> e)
        {
            MimicDocumentContainer mimicDocumentContainer = null;
            // Any selected control other than a MimicDocumentContainer, including null, hides the
            // toolbox.
            if (e.Data is MimicDocumentContainer)
            {
                mimicDocumentContainer = (MimicDocumentContainer)e.Data;
            }
            UpdateToolbox(mimicDocumentContainer);
        }

        private void UpdateToolbox(MimicDocumentContainer mimicDocumentContainer)
        {
            if (mimicDocumentContainer != null)
            {
                // Passing through null first means the Designer assignment is a change even when
                // the same area is selected again.
                m_lormenixToolbox.Designer = null;
                m_lormenixToolbox.Designer = mimicDocumentContainer.DocumentArea.Designer;

                m_lormenixToolbox.Visible = true;
                m_lblNoTools.Visible = false;

                LazyPrepareToolBox(mimicDocumentContainer);
            }
            else
            {
                m_lormenixToolbox.Visible = false;
                m_lblNoTools.Visible = true;
            }
        }

        private void LazyPrepareToolBox(MimicDocumentContainer document)
        {
            // The flag is checked and set inside the lock, so two overlapping calls cannot both
            // add the items.
            lock (m_lormenixToolbox)
            {
              if (m_lormenixToolboxInitialized) return;

              // Only visible tools are added, in ascending SortIndex, each under its category's
              // Text as the group.
              var tools = document.Descriptors.Where(d => d.IsVisible).OrderBy(d => d.SortIndex);
              foreach (var tool in tools)
              {
                var toolboxItem = new ToolboxItem(tool.GetComponentType())
                {
                  DisplayName = tool.Text, Bitmap = new Bitmap(tool.Icon),
                };

                m_lormenixToolbox.AddToolboxItem(toolboxItem, tool.Category.Text);
              }

              m_lormenixToolboxInitialized = true;
            }
        }
   }
}
