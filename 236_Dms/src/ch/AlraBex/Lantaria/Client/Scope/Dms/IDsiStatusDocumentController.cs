using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
    public interface IDsiStatusDocumentController : IDocumentController
    {
        event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>> AlarmResetStatusChanged;

        event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>> TripMultiplyStatusChanged;

        event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>> AlarmBypassStatusChanged;

        event EventHandler<IDsiStatusDocumentController, EventArgs<ILantariaStateValue>> LockStatusChanged;

        event EventHandler<IDocumentController, SensorBypassStateChangeEventArgs> SensorBypassStatusChanged;
    }
}
