using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Properties;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// Represents a list of reported errors.
/// </summary>
public class LantariaErrorList : UserControl
{
    #region Fields
    /// <summary>
    /// Width of the icon column. Used for resetting icon column width.
    /// </summary>
    protected const int COL_ICON_WIDTH = 22;

    /// <summary>
    /// To set toolbar height.
    /// </summary>
    protected const int TOOLBAR_HEIGHT = 26;

    private NToolbar m_toolBar;
    private NCommand m_cmdErr;
    private NCommand m_cmdWarn;
    /// <summary>
    /// This control defines its own Enabled, which hides Control.Enabled. Code holding a Control
    /// reference sets the base property and skips the command and header updates below.
    /// </summary>
    private NTreeList m_treeList;
    private NTreeListColumn m_columnIcon;
    private NTreeListColumn m_columnMessage;
    private NTreeListColumn m_columnSource;
    private IContainer components;
    private ImageList m_imageList;

    bool m_enabled = true;
    #endregion


    #region Construction

    /// <summary>
    /// Initializes a new instance of the LantariaErrorList class.
    /// </summary>
    public LantariaErrorList()
    {
        // Do components initilization
        Initialize();
    }

    /// <summary>
    /// Do components initilization.
    /// </summary>
    protected virtual void Initialize()
    {
        // Called from the constructor. Overrides of these hooks run before a derived class's
        // constructor body. InitializeComponent must come first because both Build methods read
        // m_imageList.
        InitializeComponent();

        // Create the error list
        BuildErrorList();

        // Create the tool bar
        BuildToolBar();

        // Create error log actions
        InitializeData();

        // Runs last, because it writes the command texts created by BuildToolBar.
        UpdateList();
    }

    /// <summary>
    /// Virtual function for handling the error table audition and initialization.
    /// </summary>
    protected virtual void InitializeData()
    {
    }
    #endregion


    #region Properties

    /// <summary>
    /// The <see cref="NToolbar"/> used within the control.
    /// </summary>
    protected NToolbar ToolBar => m_toolBar;

    /// <summary>
    /// The <see cref="NCommand"/> used to display the errors in the list.
    /// </summary>
    protected NCommand ErrorCommand => m_cmdErr;

    /// <summary>
    /// The <see cref="NCommand"/> used to display the warnings in the list.
    /// </summary>
    protected NCommand WarningCommand => m_cmdWarn;

    /// <summary>
    /// The <see cref="NTreeList"/> used to display the list.
    /// </summary>
    protected NTreeList TreeList => m_treeList;

    /// <summary>
    /// The <see cref="NTreeListColumn"/> representing the severity icon column.
    /// </summary>
    protected NTreeListColumn ColumnIcon => m_columnIcon;

    /// <summary>
    /// The <see cref="NTreeListColumn"/> representing the message column.
    /// </summary>
    protected NTreeListColumn ColumnMessage => m_columnMessage;

    /// <summary>
    /// The <see cref="NTreeListColumn"/> representing the source column.
    /// </summary>
    public NTreeListColumn ColumnSource => m_columnSource;

    /// <summary>
    /// The image <see cref="ImageList"/> user within the control.
    /// </summary>
    protected ImageList ImageList => m_imageList;

    /// <summary>
    /// Gets or sets whether the control is enabled or not.
    /// </summary>
    public bool Enabled
    {
        get => m_enabled;
        set
        {
            m_enabled = value;

            m_cmdErr.Enabled = m_enabled;
            m_cmdWarn.Enabled = m_enabled;

            m_columnIcon.Header.Enabled = m_enabled;
            m_columnMessage.Header.Enabled = m_enabled;
            m_columnSource.Header.Enabled = m_enabled;

            foreach (Control item in m_toolBar.Controls)
                item.Enabled = m_enabled;
            m_toolBar.Enabled = m_enabled;

            foreach (Control item in m_treeList.Controls)
                item.Enabled = m_enabled;
            m_treeList.Enabled = m_enabled;

            // The base Enabled is left as is. Only commands, headers and child controls are
            // switched.
            foreach (Control item in Controls)
                item.Enabled = m_enabled;
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Virtual function for handling the status update.
    /// </summary>
    protected virtual void UpdateList()
    {
        // The base version fills the format argument with an empty string. Overrides supply their
        // own text.
        ErrorCommand.Properties.Text = string.Format(Properties.Resources.ErrorList_CmdError, "");
        WarningCommand.Properties.Text = string.Format(Properties.Resources.ErrorList_CmdWarning, "");
    }

    /// <summary>
    /// Virtual function for handling cleaning user data when clear is request.
    /// </summary>
    protected virtual void ClearData()
    {
    }

    /// <summary>
    /// Creates the predefined list columns.
    /// </summary>
    protected virtual void BuildErrorList()
    {
        m_columnIcon = new NTreeListColumn();
        m_columnIcon.Width = COL_ICON_WIDTH;

        m_columnMessage = new NTreeListColumn();
        m_columnMessage.Header.Text = Properties.Resources.ErrorList_ColMessage;

        m_columnSource = new NTreeListColumn();
        m_columnSource.Header.Text = Properties.Resources.ErrorList_ColSource;

        m_treeList = new NTreeList();
        m_treeList.ImageList = m_imageList;
        m_treeList.ShowRowHeader = false;
        m_treeList.GridInfo = new NTreeListGridInfo(TreeListGridLineHStyle.DashLines, TreeListGridLineVStyle.NoGrid);
        m_treeList.Dock = DockStyle.Fill;
        m_treeList.Resize += OnTreeListResized;
        m_treeList.Columns.AddRange(new NTreeListColumn[] { m_columnIcon, m_columnMessage, m_columnSource });
        Controls.Add(m_treeList);
    }

    /// <summary>
    /// Creates the predefined list tool bar.
    /// </summary>
    protected virtual void BuildToolBar()
    {
        m_cmdErr = new NCommand();
        // IndexOfKey returns -1 for an unknown key. The keys are assigned in InitializeComponent.
        m_cmdErr.Properties.ImageIndex = m_imageList.Images.IndexOfKey("IMG_ERROR");
        m_cmdErr.Properties.BeginGroup = true;
        // Both commands start checked, and each click toggles only the command that was clicked.
        m_cmdErr.Checked = true;
        m_cmdErr.Click += OnCommandClick;

        m_cmdWarn = new NCommand();
        m_cmdWarn.Properties.ImageIndex = m_imageList.Images.IndexOfKey("IMG_WARNING");
        m_cmdWarn.Properties.BeginGroup = true;
        m_cmdWarn.Checked = true;
        m_cmdWarn.Click += OnCommandClick;

        m_toolBar = new NToolbar();
        m_toolBar.Dock = DockStyle.Top;
        // AutoSize is off so that the fixed TOOLBAR_HEIGHT applies.
        m_toolBar.AutoSize = false;
        m_toolBar.Height = TOOLBAR_HEIGHT;
        m_toolBar.AllowReset = false;
        m_toolBar.BackgroundType = BackgroundType.Flat;
        m_toolBar.DefaultCommandStyle = CommandStyle.Text;
        m_toolBar.HasGripper = false;
        m_toolBar.ImageList = m_imageList;
        m_toolBar.Commands.Add(m_cmdErr);
        m_toolBar.Commands.Add(m_cmdWarn);

        Controls.Add(m_toolBar);
    }

    /// <summary>
    /// Virtual function for handling the user initialized resize.
    /// </summary>
    protected virtual void HandleTreeListResize()
    {
    }

    /// <summary>
    /// Clears the list.
    /// </summary>
    public void ClearList()
    {
        m_treeList.ClearAllNodes();
        // Nodes are cleared before the derived data hook runs.
        ClearData();
    }
    #endregion


    #region Handlers

    private void OnCommandClick(object sender, CommandEventArgs e)
    {
        if (sender is NCommand)
        {
            ((NCommand)sender).Checked = !((NCommand)sender).Checked;
            // Lets derived lists refresh after a toggle.
            UpdateList();
        }
    }

    private void OnTreeListResized(object sender, System.EventArgs e)
    {
        this.HandleTreeListResize();
    }
    #endregion


    #region Component

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the image list holding the severity icons.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaErrorList));
        this.m_imageList = new ImageList(this.components);
        this.SuspendLayout();
        // 
        // m_imageList
        // 
        this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
        this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.m_imageList.Images.SetKeyName(0, "IMG_ERROR");
        this.m_imageList.Images.SetKeyName(1, "IMG_WARNING");
        this.m_imageList.Images.SetKeyName(2, "IMG_INFORMATION");
        this.m_imageList.Images.SetKeyName(3, "IMG_SUCCESS");
        this.m_imageList.Images.SetKeyName(4, "IMG_NONE");
        // 
        // LantariaErrorList
        // 
        this.Name = "LantariaErrorList";
        this.ResumeLayout(false);
    }
    #endregion

}
