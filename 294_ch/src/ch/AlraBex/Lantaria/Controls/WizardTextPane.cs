/*
 * A wizard pane that shows one centered, word-wrapped label whose text and font style can be set
 * at construction or later through properties.
 */
namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
///     IMPORTANT NOTE:
///     Use the IsFinishPage into the PageStyle to automatically set the AllowFinish flag
///     in the parent wizard form. The PageStyle is set within the designer.
/// </summary>
public class WizardTextPane : WizardContentPaneBase
{
	#region Constructor

	public WizardTextPane( string shortDescription, string longDescription )
		: base( shortDescription, longDescription )
	{
		InitializeComponent();
	}

	public WizardTextPane( string shortDescription, string longDescription, string text, FontStyle fontStyle )
		: this( shortDescription, longDescription )
	{
		// This runs after InitializeComponent, so it replaces the designer's placeholder text.
		m_lblText.Text = text;
		// The new Font keeps the label's current family and size and swaps only the style.
		m_lblText.Font = new Font( m_lblText.Font, fontStyle );
	}

	#endregion

	#region Properties

	public string PaneText
	{
		get => m_lblText.Text;
		// Only this setter goes through InvokeIfRequired; the getter and the font style setter
		// touch the label directly.
		set => this.InvokeIfRequired( () => m_lblText.Text = value );
	}

	public FontStyle PaneTextFontStyle
	{
		// Falls back to Regular when the label has no font.
		get => (m_lblText.Font != null) ? m_lblText.Font.Style : FontStyle.Regular;
		set => m_lblText.Font = new Font( m_lblText.Font, value );
	}

	#endregion

	#region Windows Form Designer generated code

	/// <summary>
	///     Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary>
	///     Required method for Designer support - do not modify
	///     the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		m_table = new TableLayoutPanel();
		m_lblText = new DevExpress.XtraEditors.LabelControl();
		m_table.SuspendLayout();
		SuspendLayout();
		//
		// m_tableLayoutPanelMain
		//
		m_table.ColumnCount = 1;
		m_table.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
		m_table.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 20F ) );
		m_table.Controls.Add( m_lblText, 0, 0 );
		m_table.Dock = DockStyle.Fill;
		m_table.Location = new Point( 0, 0 );
		m_table.Name = "m_tableLayoutPanelMain";
		m_table.RowCount = 1;
		m_table.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
		m_table.RowStyles.Add( new RowStyle( SizeType.Absolute, 300F ) );
		m_table.Size = new Size( 540, 300 );
		m_table.TabIndex = 0;
		//
		// lblText
		//
		m_lblText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		m_lblText.Appearance.Font = new Font( "Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0 );
		m_lblText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		m_lblText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		m_lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		m_lblText.Location = new Point( 10, 143 );
		m_lblText.Margin = new Padding( 10 );
		m_lblText.Name = "m_lblText";
		m_lblText.Size = new Size( 520, 13 );
		m_lblText.TabIndex = 2;
		m_lblText.Text = "X";
		//
		// WizardTextPage
		//
		AutoScaleDimensions = new SizeF( 6F, 13F );
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add( m_table );
		Name = "WizardTextPage";
		m_table.ResumeLayout( false );
		ResumeLayout( false );
	}

	#endregion

	#endregion

	private IContainer components = null;

	private TableLayoutPanel m_table;
	private DevExpress.XtraEditors.LabelControl m_lblText;
}
