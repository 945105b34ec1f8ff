/*
 * Runs one create-server workflow on the background thread and wraps the service call in the
 * action's started and completed notifications. Cancellation and DatabaseManagementException each
 * become an ActionCompleted that carries the exception, and any other exception type is left
 * uncaught here.
 */
using ch.AlraBex.Lantaria.SystemManagement.Actions;

namespace ch.AlraBex.Lantaria.SystemManagement
{ 
  public class SaveAsServerWorker
  {

    #region Fields



    private readonly CreateHdfAction _action;

    private readonly CreateHdfService _service;

    #endregion



   #region Constructor

    public SaveAsServerWorker( CreateHdfAction action, CreateHdfService service)
    {
        _action = action;
        _service = service;
    }

    #endregion

    internal void Process()
    {
        try
        {
            _action.NotifyActionStarted();
            _service.SaveAsServer(_action);
            // Reached only when every step finished without throwing, so the args carry no
            // exception.
            _action.NotifyActionCompleted(new Interfaces.Actions.ActionCompleteEventArgs());
        }
        catch (Interfaces.Actions.ActionCanceledException actionCancelEx)
        {
            _action.NotifyActionCompleted(new Interfaces.Actions.ActionCompleteEventArgs(actionCancelEx));
        }
        catch (DatabaseManagementException exception)
        {
            _action.NotifyActionCompleted(new Interfaces.Actions.ActionCompleteEventArgs(exception));
        }
    }
  }
}
