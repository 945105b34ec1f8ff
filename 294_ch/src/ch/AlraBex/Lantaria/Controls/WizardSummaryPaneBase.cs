/*
 * A base wizard pane that shows a text summary filling the whole pane and labels the next button
 * with an execute text from resources. Derived panes build the summary with the protected Clear
 * and Write helpers. Each helper forwards to the same TextSummaryControl, so text accumulates in
 * call order until Clear is called.
 */
namespace ch.AlraBex.Lantaria.Controls;

public class WizardSummaryPaneBase : WizardContentPaneBase
{
	#region Constructor

	/// <summary>
	/// Both constructors run InitializeComponent, so the summary control exists whichever one a
	/// subclass chains to.
	/// </summary>
	public WizardSummaryPaneBase()
	{
		InitializeComponent();
	}

	protected WizardSummaryPaneBase( string shortDescription, string longDescription )
		: base( shortDescription, longDescription )
	{
		InitializeComponent();
	}

	#endregion

	#region Properties

	public override string NextButtonText
	{
		get => Winform.Properties.Resources.NextButtonExecuteText;
	}

	#endregion

	#region Methods

	protected void Clear()
	{
		m_textSummaryControl.Clear();
	}

	protected void WriteTabs( int tabs )
	{
		m_textSummaryControl.WriteTabs( tabs );
	}

	protected void Write( string text )
	{
		m_textSummaryControl.Write( text );
	}

	protected void WriteLine( string text = "" )
	{
		// With no argument, this writes an empty line.
		m_textSummaryControl.WriteLine( text );
	}

	protected void WriteBold( string text )
	{
		m_textSummaryControl.WriteBold( text );
	}

	protected void WriteBoldLine( string text )
	{
		m_textSummaryControl.WriteBoldLine( text );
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
		m_textSummaryControl = new TextSummaryControl();
		SuspendLayout();
		//
		// m_textEditControlSummary
		//
		m_textSummaryControl.Dock = DockStyle.Fill;
		m_textSummaryControl.Location = new Point( 0, 0 );
		m_textSummaryControl.Name = "m_textEditControlSummary";
		m_textSummaryControl.Size = new Size( 540, 300 );
		m_textSummaryControl.TabIndex = 0;
		//
		// WizardSummaryPageBase
		//
		AutoScaleDimensions = new SizeF( 6F, 13F );
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add( m_textSummaryControl );
		Name = "WizardSummaryPageBase";
		ResumeLayout( false );
	}

	#endregion

	#endregion

	private IContainer components;
	private TextSummaryControl m_textSummaryControl;
}
