/*
 * Shows one module from the configuration tree and follows the tree selection. The constructor
 * subscribes to the shared CoreManager selection event, and Dispose in the designer part
 * unsubscribes from it. When the selected node holds a DmsXmsiModule, the handler assigns Module.
 * The Module setter replaces the document controller and passes it, with the module, to the four
 * status and command controls, then sizes each nav bar group from that control's CalculatedHeight.
 * SaveLayout and RestoreLayout carry the status pane width, its expanded state and the four
 * groups' expanded flags.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents
{

	public partial class XmsiModuleDocument : DevExpress.XtraEditors.XtraUserControl, IScopeDocument
	{
		#region Private fields

		private DmsXmsiModule m_module;
		private XmsiModuleDocumentController m_documentController;
		#endregion

		#region Public properties

		public DmsXmsiModule Module
		{
			get
			{
				return m_module;
			}
			set
			{
				// Assigning the same module again does nothing, so the controller and child
				// controls are rebuilt only when the module really changes.
				if (m_module != value)
				{
					m_module = value;
					m_lblModuleName.Text = m_module.Name;

					// Clear all Processing Blocks Groups
					m_navbarProcessingBlocks.Groups.Clear();

					// The previous controller is disposed before its replacement is created. On
					// the first assignment the field is still null, and the null-conditional call
					// skips it.
					m_documentController?.Dispose();

					m_documentController = new XmsiModuleDocumentController(m_module);

					m_logicalFunctionsControl.Module = m_module;
					m_logicalFunctionsControl.ModuleController = m_documentController;
					// Each group height is read after its control has received the new module and
					// controller.
					m_navBarGroupLogicalFunctions.GroupClientHeight = m_logicalFunctionsControl.CalculatedHeight;

					m_dsiStatusControl.ModuleController = m_documentController;
					m_navBarGroupDsiStatus.GroupClientHeight = m_dsiStatusControl.CalculatedHeight;

					m_dsiCommandsControl.ModuleController = m_documentController;
					m_navBarGroupDsiCommands.GroupClientHeight = m_dsiCommandsControl.CalculatedHeight;

					m_relaysStatusControl.Module = Module;
					m_relaysStatusControl.ModuleController = m_documentController;
					m_navBarGroupRelaysStatus.GroupClientHeight = m_relaysStatusControl.CalculatedHeight;
				}
			}
		}

		#endregion

		#region IScopeDocument Members

		public IDocumentController Controller
		{
			get { return m_documentController; }
		}

		public Control Control
		{
			get { return this; }
		}

		public Guid LayoutIdentifier
		{
			get { return new Guid("abad577f-865c-4a22-b1a6-189e2ac07447"); }
		}

		public System.Xml.Serialization.IXmlSerializable SaveLayout()
		{
			// The pane state is stored as a bool: it is true only for NavPaneState.Expanded, and
			// any other state saves false.
			return new XmsiModuleDocumentLayout(m_navBarControlStatusCommands.Width, m_navBarControlStatusCommands.OptionsNavPane.NavPaneState == DevExpress.XtraNavBar.NavPaneState.Expanded,
				m_navBarGroupDsiStatus.Expanded, m_navBarGroupLogicalFunctions.Expanded, m_navBarGroupRelaysStatus.Expanded, m_navBarGroupDsiCommands.Expanded);
		}

		public void RestoreLayout(System.Xml.Serialization.IXmlSerializable xml)
		{
			if (xml == null)
			{
				throw new ArgumentNullException(SharedStrings.XML);
			}
			XmsiModuleDocumentLayout layout = xml as XmsiModuleDocumentLayout;
			// A layout of any other IXmlSerializable type is rejected with an exception, not
			// ignored.
			if (layout == null)
			{
				throw new ArgumentException(SharedStrings.EXPECTEDNODEWITHSPECIFIEDNAME, SharedStrings.XML);
			}
			m_navBarControlStatusCommands.OptionsNavPane.NavPaneState = layout.NavBarControlStatusCommandsExpanded ?
			DevExpress.XtraNavBar.NavPaneState.Expanded : DevExpress.XtraNavBar.NavPaneState.Collapsed;
			m_navBarControlStatusCommands.Width = layout.NavBarControlStatusCommandsWidth;
			m_navBarGroupDsiStatus.Expanded = layout.NavBarGroupDsiStatusExpanded;
			m_navBarGroupLogicalFunctions.Expanded = layout.NavBarGroupLogicalFunctionsExpanded;
			m_navBarGroupRelaysStatus.Expanded = layout.NavBarGroupRelaysStatusExpanded;
			m_navBarGroupDsiCommands.Expanded = layout.NavBarGroupDsiCommandsExpanded;
		}

		#endregion

		#region Constructors

		public XmsiModuleDocument()
		{
			this.InitializeComponent();

			CoreManager.Instance.SelectedTreeNodeChanged += this.OnSelectedTreeNodeChanged;
		}

		#endregion 

		#region CoreManager notifications

		void OnSelectedTreeNodeChanged(CoreManager sender, EventArgs<ConfigurationTreeNode> args)
		{
			// A node with no data, or whose configuration node is not a DmsXmsiModule, leaves the
			// current module and controller in place.
			if (args.Data != null)
			{
				DmsXmsiModule module = args.Data.ConfigurationNode as DmsXmsiModule;
				if (module != null)
				{
					Module = module;
				}
			}
		}
		#endregion
	}
}
