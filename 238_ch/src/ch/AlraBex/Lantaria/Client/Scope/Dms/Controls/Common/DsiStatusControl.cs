/*
 * Shows a module's DSI status (trip multiply and alarm bypass) and its sensor-bypass status for
 * two dynamic channels and an auxiliary input, each as a row with a label, a state text and a
 * colored indicator. Assigning ModuleController moves the event subscriptions from the previous
 * controller to the new one. Each status event is queued to the main thread, where a static helper
 * sets the row's tooltip, text and color. The constructor's flag decides once whether the three
 * sensor-bypass rows exist on screen, and CalculatedHeight lets the host size the control to the
 * rows left visible. Dispose detaches the handlers from the current controller.
 */
using System;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;

using Resources = ch.AlraBex.Lantaria.Client.Scope.Dms.Properties.Resources;

public partial class DsiStatusControl : XtraUserControl
{
    /// <summary>
    /// Panel height with every row shown.
    /// </summary>
    private const int CONTROL_HEIGHT = 110;

    /// <summary>
    /// Controller whose status events drive the display; null until one is assigned or after null
    /// is assigned.
    /// </summary>
    private IDsiStatusDocumentController _moduleController;

    /// <summary>
    /// Starts from the fixed panel height and subtracts the height of each hidden row. With each
    /// row 20 high and both channel rows and the auxiliary row hidden, the result is 110 - 20 - 20 - 20 = 50.
    /// </summary>
    public int CalculatedHeight
    {
        get
        {
            int num = 110;
            if (!this._lblTripMultiply.Visible)
            {
                num -= this._lblTripMultiply.Height;
            }

            if (!this._lblAlarmBypass.Visible)
            {
                num -= this._lblTripMultiply.Height;
            }

            if (!this._lblSensorBypassCh1.Visible)
            {
                num -= this._lblSensorBypassCh1.Height;
            }

            if (!this._lblSensorBypassCh2.Visible)
            {
                num -= this._lblSensorBypassCh2.Height;
            }

            if (!this._lblSensorBypassAux.Visible)
            {
                num -= this._lblSensorBypassAux.Height;
            }

            return num;
        }
    }

    public IDsiStatusDocumentController ModuleController
    {
        get
        {
            return this._moduleController;
        }
        set
        {
            // Resets both DSI state texts so values from a previously assigned controller are not
            // shown until the new controller raises its first events.
            this._lblTripMultiplyState.Text = Resources.UnknownStatus;
            this._lblAlarmBypassState.Text = Resources.UnknownStatus;
            // Detaches from the old controller before replacing it; otherwise the old controller
            // would keep updating this control alongside the new one.
            if (this._moduleController != null)
            {
                this._moduleController.TripMultiplyStatusChanged -= this.OnTripMultiplyStatusChanged;
                this._moduleController.AlarmBypassStatusChanged -= this.OnAlarmBypassStatusChanged;
                this._moduleController.SensorBypassStatusChanged -= this.OnSensorBypassStatusChanged;
            }

            this._moduleController = value;
            // The conditional access yields null for a null controller, so the control is enabled
            // only when a controller is assigned and it exposes a data interface.
            base.Enabled = ((IDocumentController)this._moduleController)?.DataInterface != null;
            if (this._moduleController != null)
            {
                this._moduleController.TripMultiplyStatusChanged += this.OnTripMultiplyStatusChanged;
                this._moduleController.AlarmBypassStatusChanged += this.OnAlarmBypassStatusChanged;
                this._moduleController.SensorBypassStatusChanged += this.OnSensorBypassStatusChanged;
            }
        }
    }

    public DsiStatusControl(bool channelsVisible)
    {
        this.InitializeComponent();
        // The channel-row visibility is decided here only, so it cannot change after construction.
        this.SetVisibleCommands(channelsVisible);
    }

    protected override void Dispose(bool disposing)
    {
        // The handlers are detached on every Dispose call, whether disposing is true or false.
        if (this._moduleController != null)
        {
            this._moduleController.TripMultiplyStatusChanged -= this.OnTripMultiplyStatusChanged;
            this._moduleController.AlarmBypassStatusChanged -= this.OnAlarmBypassStatusChanged;
            this._moduleController.SensorBypassStatusChanged -= this.OnSensorBypassStatusChanged;
        }

        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void SetVisibleCommands(bool channelsVisible)
    {
        // One visibility is applied to the label, layout item and state label of each
        // sensor-bypass row, so each row is shown or hidden as a whole.
        LayoutVisibility visibility = (channelsVisible ? LayoutVisibility.Always : LayoutVisibility.Never);
        this._lblSensorBypassCh1.Visibility = visibility;
        this._lciSensorBypassCh1.Visibility = visibility;
        this._lblSensorBypassStateCh1.Visibility = visibility;
        this._lblSensorBypassCh2.Visibility = visibility;
        this._lciSensorBypassCh2.Visibility = visibility;
        this._lblSensorBypassStateCh2.Visibility = visibility;
        this._lblSensorBypassAux.Visibility = visibility;
        this._lciSensorBypassAux.Visibility = visibility;
        this._lblSensorBypassStateAux.Visibility = visibility;
    }

    private void OnTripMultiplyStatusChanged(IDocumentController sender, EventArgs<DsiStatus> args)
    {
        // The update is posted with BeginInvokeInMainThread, so the labels and indicator are
        // changed on the main thread whatever thread raised the event.
        this.BeginInvokeInMainThread(delegate
        {
            SetDsiStatus(args.Data, this._lblTripMultiply, this._lblTripMultiplyState, this._colorStatusTripMultiply);
        });
    }

    private void OnAlarmBypassStatusChanged(IDocumentController sender, EventArgs<DsiStatus> args)
    {
        this.BeginInvokeInMainThread(delegate
        {
            SetDsiStatus(args.Data, this._lblAlarmBypass, this._lblAlarmBypassState, this._colorStatusDangerBypass);
        });
    }

    private void OnSensorBypassStatusChanged(IDocumentController sender, SensorBypassStateChangeEventArgs args)
    {
        // Routes by channel type. Dynamic channels 1 and 2 update their own rows, and an auxiliary
        // channel updates the aux row. Any other channel type or dynamic input id is ignored.
        if (args.InputChannel is DmsXtranDynamicInputChannel dmsXtranDynamicInputChannel)
        {
            switch (dmsXtranDynamicInputChannel.InputId)
            {
                case DmsXtranDynamicInputId.Channel1:
                    this.BeginInvokeInMainThread(delegate
                    {
                        SetSensorBypassStatus(args.Status, this._lblSensorBypassCh1, this._lblSensorBypassStateCh1, this._colorStatusSensorBypassCh1);
                    });
                    break;
                case DmsXtranDynamicInputId.Channel2:
                    this.BeginInvokeInMainThread(delegate
                    {
                        SetSensorBypassStatus(args.Status, this._lblSensorBypassCh2, this._lblSensorBypassStateCh2, this._colorStatusSensorBypassCh2);
                    });
                    break;
            }
        }
        else if (args.InputChannel is DmsXtranAuxiliaryInputChannel)
        {
            this.BeginInvokeInMainThread(delegate
            {
                SetSensorBypassStatus(args.Status, this._lblSensorBypassAux, this._lblSensorBypassStateAux, this._colorStatusSensorBypassAux);
            });
        }
    }

    private static void SetDsiStatus(DsiStatus status, SimpleLabelItem label, SimpleLabelItem labelState, ColorStatusControl colorStatusControl)
    {
        // The same tooltip goes on the label, the state text and the indicator. An unknown status
        // gets an empty tooltip, the unknown text and grey. Otherwise CombinedStatus true gives
        // the Active text and red, and false gives Inactive and green.
        string toolTipText = GetToolTipText(status);
        label.OptionsToolTip.ToolTip = toolTipText;
        labelState.OptionsToolTip.ToolTip = toolTipText;
        colorStatusControl.ToolTipText = toolTipText;
        if (status.IsUnknown)
        {
            labelState.Text = Resources.UnknownStatus;
            colorStatusControl.State = ColorStatus.Grey;
        }
        else
        {
            labelState.Text = ((!status.CombinedStatus) ? Resources.DsiStatusControl_Inactive : Resources.DsiStatusControl_Active);
            colorStatusControl.State = ((!status.CombinedStatus) ? ColorStatus.Green : ColorStatus.Red);
        }
    }

    private static void SetSensorBypassStatus(SensorBypassStatus status, SimpleLabelItem label, SimpleLabelItem labelState, ColorStatusControl colorStatusControl)
    {
        // The state text first takes the tooltip text, which reads bypassed or not bypassed. For
        // an unknown status that text is already the unknown resource, and the branch below also
        // turns the indicator grey. A known status is red when bypassed and green otherwise.
        string toolTipText = GetToolTipText(status);
        label.OptionsToolTip.ToolTip = toolTipText;
        labelState.OptionsToolTip.ToolTip = toolTipText;
        colorStatusControl.ToolTipText = toolTipText;
        labelState.Text = toolTipText;
        if (status.IsUnknown)
        {
            labelState.Text = Resources.UnknownStatus;
            colorStatusControl.State = ColorStatus.Grey;
        }
        else
        {
            colorStatusControl.State = ((!status.IsBypassed) ? ColorStatus.Green : ColorStatus.Red);
        }
    }

    private static string GetToolTipText(DsiStatus dsiStatus)
    {
        // An unknown status returns an empty string, so no detail lines are shown for it.
        if (dsiStatus.IsUnknown)
        {
            return string.Empty;
        }

        // Builds four lines separated by Environment.NewLine, each a resource name, a colon and
        // active or not active, for combined status, local contacts, XNP commands and
        // master-received status. For example, CombinedStatus true with the other three false
        // gives one active line followed by three not-active lines.
        return Resources.DsiStatus_CombinedStatus + ": " + (dsiStatus.CombinedStatus ? Resources.DsiStatus_ActiveStatus : Resources.DsiStatus_NotActiveStatus) + Environment.NewLine + Resources.DsiStatus_LocalContacts + ": " + (dsiStatus.LocalContacts ? Resources.DsiStatus_ActiveStatus : Resources.DsiStatus_NotActiveStatus) + Environment.NewLine + Resources.DsiStatus_XnpCommands + ": " + (dsiStatus.XnpCommands ? Resources.DsiStatus_ActiveStatus : Resources.DsiStatus_NotActiveStatus) + Environment.NewLine + Resources.DsiStatus_DsiMasterReceivedStatus + ": " + (dsiStatus.DsiMasterReceivedStatus ? Resources.DsiStatus_ActiveStatus : Resources.DsiStatus_NotActiveStatus);
    }

    private static string GetToolTipText(SensorBypassStatus status)
    {
        // Unlike the DSI overload, an unknown status returns the unknown text rather than an empty
        // string, because SetSensorBypassStatus also uses this result as the state text.
        if (status.IsUnknown)
        {
            return Resources.UnknownStatus;
        }

        return (!status.IsBypassed) ? Resources.SensorBypassStatus_NotBypassed : Resources.SensorBypassStatus_Bypassed;
    }
}
