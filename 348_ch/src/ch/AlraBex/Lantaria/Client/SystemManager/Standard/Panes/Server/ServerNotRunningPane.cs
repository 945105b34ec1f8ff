/*
 * Shows a fixed warning, a rich-text label with a 32×32 warning icon and a bold grey message, for
 * when the system cannot be reached. The nested descriptor names the pane "Cannot Connect", gives
 * it sort index 0 and builds new pane instances on request.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Server;

public class ServerNotRunningPane : SingleServerBasePane
{
    private IContainer components;
    private Nevron.UI.WinForm.Controls.NRichTextLabel m_lblHostServiceWarning;

    /// <summary>
    /// Every pane instance returns the same shared descriptor object.
    /// </summary>
    public override IPaneDescriptor PaneType => Descriptor.Instance;
    #region Constructor
    /// <summary>
    /// Default constructor
    /// </summary>
    public ServerNotRunningPane()
    {
        InitializeComponent();
    }
    #endregion
    #region Protected methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // The container is disposed only on an explicit dispose, while the base cleanup always
        // runs.
        if (disposing && (components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new(typeof(ServerNotRunningPane));
        m_lblHostServiceWarning = new Nevron.UI.WinForm.Controls.NRichTextLabel();
        ((System.ComponentModel.ISupportInitialize)(m_lblHostServiceWarning)).BeginInit();
        SuspendLayout();
        // 
        // m_lblHostServiceWarning
        // 
        m_lblHostServiceWarning.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_lblHostServiceWarning.BackgroundImageLayout = ImageLayout.Zoom;
        m_lblHostServiceWarning.FillInfo.Color = SystemColors.Control;
        m_lblHostServiceWarning.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.None;
        m_lblHostServiceWarning.Font = new Font("Segoe UI", 8.25F);
        m_lblHostServiceWarning.Item.Image = (Bitmap)resources.GetObject("Warning");
        m_lblHostServiceWarning.Item.ImageSize = new Nevron.GraphicsCore.NSize(32, 32);
        m_lblHostServiceWarning.Location = new Point(47, 14);
        m_lblHostServiceWarning.Name = "m_lblHostServiceWarning";
        m_lblHostServiceWarning.ShadowInfo.Draw = false;
        m_lblHostServiceWarning.ShadowInfo.Style = Nevron.UI.WinForm.Controls.ShadowStyle.BottomRight;
        m_lblHostServiceWarning.Size = new Size(426, 79);
        m_lblHostServiceWarning.StrokeInfo.Draw = false;
        m_lblHostServiceWarning.TabIndex = 6;
        m_lblHostServiceWarning.Text = @"<f style=""font-bold:true""><fore color=""#4D4D4D"">Unfortunately, your system is not running at the moment. Please make sure that your system is turned on correctly and that the <i>CymeDorHostService</i> is running.</fore></f>";
        // 
        // ServerNotRunningPane
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_lblHostServiceWarning);
        Name = "ServerNotRunningPane";
        Size = new Size(519, 364);
        ((System.ComponentModel.ISupportInitialize)m_lblHostServiceWarning).EndInit();
        ResumeLayout(false);
    }

    #endregion
    internal class Descriptor : BasePaneDescriptor
    {
        private static ServerNotRunningPane.Descriptor m_instance;
        public static ServerNotRunningPane.Descriptor Instance
        {
            get
            {
                // The descriptor is created on the first read of Instance and reused afterwards.
                if (m_instance == null)
                {
                    m_instance = new ServerNotRunningPane.Descriptor();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Being private, Instance is the only way to obtain a descriptor.
        /// </summary>
        private Descriptor()
            : base("Cannot Connect")
        {
        }

        public override int SortIndex => 0;

        /// <summary>
        /// Each call builds a new pane rather than reusing one.
        /// </summary>
        public override SystemManagerNodePane CreateInstance() => new ServerNotRunningPane();
    }
}
