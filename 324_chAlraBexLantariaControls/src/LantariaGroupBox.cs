using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// Group box that can show a checkbox beside its caption.
/// </summary>
[ToolboxItem(true)]
public class LantariaGroupBox : NGroupBox
{
    #region Fields
    private ImageList m_lstImg;

    private IContainer components;

    /// <summary>
    /// Never added to Controls. It only holds the checked state and serves as the drawing source
    /// for the caption glyph.
    /// </summary>
    private readonly NCheckBox m_chkBox = new();

    private bool m_hasCheckBox = true;
    #endregion


    #region Events

    /// <summary>
    /// Occurs when the caption checkbox is toggled by a mouse click.
    /// </summary>
    public event EventHandler CheckChanged;
    #endregion


    #region Construction

    /// <summary>
    /// Default constructor.
    /// </summary>
    public LantariaGroupBox()
    {
        this.InitializeComponent();
        m_chkBox.ButtonProperties.BorderOffset = 0;
    }
    #endregion


    #region Properties

    /// <summary>
    /// Gets or sets the checked state of the caption checkbox.
    /// </summary>
    public bool Checked
    {
        get => m_chkBox.Checked;
        set
        {
            if (m_chkBox.Checked != value)
            {
                m_chkBox.Checked = value;
                // Repaints at once, because the glyph is painted into the caption rather than by a
                // visible child. Setting Checked this way does not raise CheckChanged.
                this.Refresh();
            }
        }
    }

    /// <summary>
    /// Gets or sets whether the caption shows a checkbox instead of the image.
    /// </summary>
    public bool HasCheckBox
    {
        get => m_hasCheckBox;
        set
        {
            m_hasCheckBox = value;
            // Only marks the control for a later repaint, unlike the immediate Refresh in Checked.
            this.Invalidate();
        }
    }
    #endregion


    #region Methods

    /// <summary>
    /// Creates the image list holding the caption image.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaGroupBox));
        this.m_lstImg = new System.Windows.Forms.ImageList(this.components);
        this.SuspendLayout();
        // 
        // m_lstImg
        // 
        this.m_lstImg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_lstImg.ImageStream")));
        this.m_lstImg.TransparentColor = System.Drawing.Color.Transparent;
        this.m_lstImg.Images.SetKeyName(0, "NGroupBoxImage.png");
        // 
        // LantariaGroupBox
        // 
        this.ImageList = this.m_lstImg;
        this.ImageIndex = 0;
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Handles the event that draws the image besides the text of the groupbox.
    /// </summary>
    protected override void DrawImage(Graphics g)
    {
        if (!m_hasCheckBox)
        {
            base.DrawImage(g);
        }
        else
        {
            CheckBoxRenderer.RenderMatchingApplicationState = true;

            Rectangle imageRect = GetImageRect();
            // The rectangle placed at the image location with the glyph size is used only by the
            // palette path.
            var checkBoxSize = new Rectangle(imageRect.Location, CheckBoxRenderer.GetGlyphSize(g, m_chkBox.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal));

            // Paint order is the skin if enabled, otherwise the palette if set, otherwise the
            // plain visual-style renderer.
            if (NSkinManager.Instance.IsEnabled)
            {
                NSkinManager.Instance.Painter.PaintCheckControl(m_chkBox, m_chkBox.ButtonProperties, g, NSkinManager.Instance.Skin);
            }
            else if (NUIManager.Palette != null)
            {
                NUIRenderer.DrawCheckBox(g, NUIManager.Palette, checkBoxSize, m_chkBox.Checked ? ButtonState.Checked : ButtonState.Normal, false);
            }
            else
            {
                CheckBoxRenderer.RenderMatchingApplicationState = true;
                CheckBoxRenderer.DrawCheckBox(g, imageRect.Location, m_chkBox.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            }
        }
    }

    /// <summary>
    /// Handles the event that gets the image besides the text of the groupbox.
    /// </summary>
    protected override Image GetImage()
    {
        if (!m_hasCheckBox)
        {
            return base.GetImage();
        }
        else
        {
            // A new bitmap is returned on every call, and the caller owns it. The checkbox is
            // sized 16x15 to fit inside it.
            Bitmap bmp = new Bitmap(16, 16);
            m_chkBox.Location = Point.Empty;
            m_chkBox.Size = new Size(16, 15);

            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.Transparent);
            Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(g, m_chkBox.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            m_chkBox.DrawToBitmap(bmp, new Rectangle(Point.Empty, checkBoxSize));
            g.Dispose();

            return bmp;
        }
    }

    /// <summary>
    /// Handles the event that is triggered when a mouse button is clicked on the control.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);

        if (m_hasCheckBox)
        {
            Rectangle imageRect = this.GetImageRect();
            Graphics g = this.CreateGraphics();
            Rectangle checkBoxSize = new Rectangle(imageRect.Location, CheckBoxRenderer.GetGlyphSize(g, m_chkBox.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal));

            // The hit area is the glyph size placed at the caption image location. Clicks outside
            // it leave the state unchanged but still refresh.
            if (checkBoxSize.Contains(e.Location))
            {
                m_chkBox.Checked = !m_chkBox.Checked;

                if (this.CheckChanged != null)
                    this.CheckChanged(this, EventArgs.Empty);
            }

            this.Refresh();
            g.Dispose();
        }
    }
    #endregion
}
