/*
 * Extends the standard progress event arguments with a subtask name, a verbose text and a flag
 * that defaults to false; the base user state is always null.
 */
namespace ch.AlraBex.Lantaria.Threading
{
  public class VerboseProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
  {
    public string SubTask { get; }

    public string VerboseMessage { get; }

    public bool IsVerboseMessageUpdate { get; }

    public VerboseProgressChangedEventArgs(int progressPercentage, string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
      : base(progressPercentage, null)
    {
      SubTask = subTask;
      VerboseMessage = verboseMessage;
      IsVerboseMessageUpdate = isVerboseMessageUpdate;
    }
  }
}
