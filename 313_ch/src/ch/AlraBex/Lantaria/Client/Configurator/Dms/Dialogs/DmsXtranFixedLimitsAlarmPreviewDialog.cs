using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs;

/// <summary>
///   Dialog wrapper around <see cref="DmsXtranFixedLimitsAlarmPreview" />
///   displaying the configured alarm levels of a Fixed-Limits-Alarm-Object.
/// </summary>
public partial class DmsXtranFixedLimitsAlarmPreviewDialog: LantariaDialogBox
{
	/// <summary>
	/// Closing always yields DialogResult.Cancel, since the Close button is the only exit.
	/// </summary>
	public DmsXtranFixedLimitsAlarmPreviewDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	///   Bind the given alarm object to the graph.
	/// </summary>
	/// <param name="alarm">The alarm to bind to the graph.</param>
	public void BindParameters( DmsXtranFixedLimitsAlarmBase alarm )
	{
		// Forwards to the preview control; the dialog keeps no copy of the alarm, so bind before
		// showing it.
		m_graphPreview.BindParameters( alarm );
	}

}
