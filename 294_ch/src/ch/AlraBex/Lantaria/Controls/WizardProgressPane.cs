/*
 * A wizard pane that hosts a verbose progress control and drives the background worker assigned to
 * it. The worker must be set through BackgroundWorker before the pane is activated or canceled,
 * because both handlers throw when it is null. The first activation starts the worker and later
 * ones do nothing, while canceling the wizard asks the worker to stop.
 */
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Threading;
namespace ch.AlraBex.Lantaria.Controls;

public class WizardProgressPane : WizardContentPaneBase
{
	#region  Constructor

	public WizardProgressPane() : this( Winform.Properties.Resources.WizardProgressPane_ShortDescription,
		Winform.Properties.Resources.WizardProgressPane_LongDescription)
	{
	}

	public WizardProgressPane( string shortDescription ) : this( shortDescription, string.Empty )
	{
	}

	public WizardProgressPane( string shortDescription, string longDescription )
		: base( shortDescription, longDescription )
	{
		InitializeComponent();
		AllowBack = false;
		AllowNext = false;
		// Back, next and cancel are all disabled while the work runs; the bool constructor can
		// re-enable cancel afterwards.
		AllowCancel = false;
	}

	public WizardProgressPane( bool allowCancel ) : this()
	{
		AllowCancel = allowCancel;
	}

	#endregion

	#region  Properties

	public IBackgroundWorker BackgroundWorker
	{
		get => m_verboseProgressControl.BackgroundWorker;
		set => m_verboseProgressControl.BackgroundWorker = value;
	}

	#endregion

	#region Overrides

	public override void OnWizardCanceled( CancelEventArgs e )
	{
		if (BackgroundWorker == null) { throw new InvalidOperationException( "BackgroundWorker is null" ); }
		BackgroundWorker.CancelAsync();
		// Leaving Cancel false lets the wizard cancellation go ahead after the stop request.
		e.Cancel = false;
	}

	/// <summary>
	/// The worker is started only on the first activation change.
	/// </summary>
	public override void OnActivatedChanged( WizardUserControlChangedEventArgs e )
	{
		if (BackgroundWorker == null) { throw new InvalidOperationException( "BackgroundWorker is null" ); }
		// The null check runs before this guard, so repeated activations also need the worker to
		// still be assigned.
		if (m_workerStarted) { return; }
		m_workerStarted = true;
		BackgroundWorker.RunAsync();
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
		m_tableLayoutPanelMain = new TableLayoutPanel();
		m_verboseProgressControl = new BackgroundWorkerVerboseProgressControl();
		m_tableLayoutPanelMain.SuspendLayout();
		SuspendLayout();
		//
		// m_tableLayoutPanelMain
		//
		m_tableLayoutPanelMain.ColumnCount = 1;
		m_tableLayoutPanelMain.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
		m_tableLayoutPanelMain.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 20F ) );
		m_tableLayoutPanelMain.Controls.Add( m_verboseProgressControl, 0, 0 );
		m_tableLayoutPanelMain.Dock = DockStyle.Fill;
		m_tableLayoutPanelMain.Location = new Point( 0, 0 );
		m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
		m_tableLayoutPanelMain.RowCount = 1;
		m_tableLayoutPanelMain.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
		m_tableLayoutPanelMain.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
		m_tableLayoutPanelMain.Size = new Size( 540, 300 );
		m_tableLayoutPanelMain.TabIndex = 0;
		//
		// m_verboseProgressControl
		//
		m_verboseProgressControl.Dock = DockStyle.Fill;
		m_verboseProgressControl.Location = new Point( 3, 3 );
		m_verboseProgressControl.Name = "m_verboseProgressControl";
		m_verboseProgressControl.Size = new Size( 534, 294 );
		m_verboseProgressControl.TabIndex = 0;
		//
		// WizardProgressPage
		//
		Controls.Add( m_tableLayoutPanelMain );
		Name = "WizardProgressPage";
		m_tableLayoutPanelMain.ResumeLayout( false );
		ResumeLayout( false );
	}

	#endregion

	#endregion

	private IContainer components = null;

	private TableLayoutPanel m_tableLayoutPanelMain;
	private BackgroundWorkerVerboseProgressControl m_verboseProgressControl;
	private bool m_workerStarted;
}
