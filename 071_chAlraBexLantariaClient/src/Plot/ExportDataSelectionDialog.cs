/*
 * Lets the user pick data entities from a configuration tree for export, through a node selection
 * control with OK and Cancel buttons that close the dialog with the matching result. The caller
 * constructs it with a leaf predicate and hidden node types, then assigns ConfigurationRootNode
 * before touching the selection. That setter caches the root's data entities by Guid and
 * initializes the tree control. Writing SelectedDataEntityIdentifiers maps identifiers to cached
 * entities, and reading it maps the control's selected nodes back to identifiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Dialog for selecting data entities to be exported.
    /// </summary>
    public class ExportDataSelectionDialog : LantariaDialogBox
    {
        #region Private Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger( nameof( ExportDataSelectionDialog ) );

        private IConfigurationRootNode? _configurationRootNode;
        /// <summary>
        /// Keyed by entity Guid and replaced when the root is assigned; until then it is empty, so
        /// no identifier could be resolved.
        /// </summary>
        private Dictionary<Guid, IDataEntity> _dataEntities = new();

        /// <summary>
        /// Kept with the hidden types only so they can be handed to the tree control later, because
        /// the control is initialized when the root arrives, not in the constructor.
        /// </summary>
        private readonly Predicate<IConfigurationNode> _leafSelector;

        private readonly IEnumerable<ConfigurationNodeType> _hiddenTypes;

        #endregion


        #region Public Properties

        /// <summary>
        /// The <see cref="IConfigurationRootNode"/> this dialog works on.
        /// </summary>
        public IConfigurationRootNode? ConfigurationRootNode
        {
            get => _configurationRootNode;
            set
            {
                // Once a non-null root is set, any later assignment throws, so the entity cache
                // and the tree control are built only once.
                if (_configurationRootNode != null) throw new InvalidOperationException("Re-init not allowed");
                _configurationRootNode = value;

                _dataEntities = _configurationRootNode.GetEntities<IDataEntity>();

                InitializeNodeSelectionControl();
            }
        }

        /// <summary>
        /// <see cref="IEnumerable{T}"/> of <see cref="ILantariaDataEntityIdentifier"/>.
        /// </summary>
        public IEnumerable<ILantariaDataEntityIdentifier> SelectedDataEntityIdentifiers
        {
            // Selected nodes that are not data entities are dropped, and ToArray returns a
            // snapshot rather than a live query.
            get => m_nodeSelectionControl.SelectedNodes.OfType<IDataEntity>().Select( e => e.Identifier ).ToArray();

            set
            {
                // Without a root there is neither an entity cache nor an initialized tree to
                // select in.
                if (_configurationRootNode == null) throw new InvalidOperationException();

                // The sequence is enumerated twice, here for the list capacity and again in the
                // loop.
                var dataEntityIdentifiersCount = value.Count();
                var dataEntities = new List<IDataEntity>( dataEntityIdentifiersCount );
                foreach (var dataEntityIdentifier in value)
                {
                    // Identifiers missing from the cache are logged and skipped, so passing three
                    // identifiers with one unknown selects just two entities.
                    if (_dataEntities.TryGetValue( dataEntityIdentifier.Id, out var e ))
                    {
                        dataEntities.Add( e );
                    }
                    else
                    {
                        _logger.Warning( $"Could not find IDataEntity with ID {dataEntityIdentifier.Id} in ConfigurationRootNode" );
                    }
                }

                // Replaces the control's selection with the resolved entities.
                m_nodeSelectionControl.SelectedNodes = dataEntities;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDataSelectionDialog"/> class.
        /// </summary>
        /// <param name="leafSelector"></param>
        /// <param name="hiddenTypes"></param>
        public ExportDataSelectionDialog( Predicate<IConfigurationNode> leafSelector, IEnumerable<ConfigurationNodeType> hiddenTypes )
        {
            _leafSelector = leafSelector;
            _hiddenTypes = hiddenTypes;

            InitializeComponent();
        }

        #endregion


        #region Private Members

        #region Form Initialization

        private void InitializeNodeSelectionControl()
        {
            // Shows the hardware view restricted to data entity nodes, using the predicate and
            // hidden types stored by the constructor.
            m_nodeSelectionControl.Initialize(
                _configurationRootNode!,
                ConfigurationView.Hardware,
                new[] { ConfigurationNodeTypeProvider.DataEntity },
                _leafSelector,
                _hiddenTypes,
                null );
        }

        #endregion
        #region Dispose

        protected override void Dispose( bool disposing )
        {
            // Only the designer container is released here, and only on explicit disposal.
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;

        /// <summary>
        /// The main table puts the tree in a stretching first row and the buttons in a fixed
        /// 26-pixel second row.
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelMain;
        private FlowLayoutPanel m_flowLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private Controls.NodeSelectionControl m_nodeSelectionControl;

        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_nodeSelectionControl = new ch.AlraBex.Lantaria.Controls.NodeSelectionControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.m_tableLayoutPanelMain.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.m_tableLayoutPanelMain.Controls.Add( this.m_flowLayoutPanelButtons, 0, 1 );
            this.m_tableLayoutPanelMain.Controls.Add( this.m_nodeSelectionControl, 0, 0 );
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point( 10, 10 );
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.m_tableLayoutPanelMain.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 26F ) );
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size( 424, 422 );
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_flowLayoutPanelButtons
            // 
            this.m_flowLayoutPanelButtons.Controls.Add( this.m_simpleButtonCancel );
            this.m_flowLayoutPanelButtons.Controls.Add( this.m_simpleButtonOk );
            this.m_flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_flowLayoutPanelButtons.Location = new System.Drawing.Point( 0, 396 );
            this.m_flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding( 0 );
            this.m_flowLayoutPanelButtons.Name = "m_flowLayoutPanelButtons";
            this.m_flowLayoutPanelButtons.Size = new System.Drawing.Size( 424, 26 );
            this.m_flowLayoutPanelButtons.TabIndex = 26;
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point( 349, 0 );
            this.m_simpleButtonCancel.Margin = new System.Windows.Forms.Padding( 3, 0, 0, 0 );
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size( 75, 23 );
            this.m_simpleButtonCancel.TabIndex = 0;
            this.m_simpleButtonCancel.Text = "Cancel";
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonOk.Location = new System.Drawing.Point( 268, 0 );
            this.m_simpleButtonOk.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Size = new System.Drawing.Size( 75, 23 );
            this.m_simpleButtonOk.TabIndex = 1;
            this.m_simpleButtonOk.Text = "OK";
            // 
            // m_nodeSelectionControl
            // 
            this.m_nodeSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nodeSelectionControl.Location = new System.Drawing.Point( 3, 3 );
            this.m_nodeSelectionControl.Name = "m_nodeSelectionControl";
            this.m_nodeSelectionControl.ShowSelectedOnly = false;
            this.m_nodeSelectionControl.ShowSystemData = false;
            this.m_nodeSelectionControl.Size = new System.Drawing.Size( 418, 390 );
            this.m_nodeSelectionControl.TabIndex = 27;
            // 
            // ExportDataSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 444, 442 );
            this.Controls.Add( this.m_tableLayoutPanelMain );
            this.MinimumSize = new System.Drawing.Size( 460, 480 );
            this.Name = "ExportDataSelectionDialog";
            this.Padding = new System.Windows.Forms.Padding( 10 );
            this.Text = "Export Data Selection";
            this.m_tableLayoutPanelMain.ResumeLayout( false );
            this.m_flowLayoutPanelButtons.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

        #endregion
    }
}
