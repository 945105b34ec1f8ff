/*
 * Lets a caller start a task without awaiting it while still handling its exception through an
 * optional callback.
 */
using System;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Threading
{
  public static class TaskExtensions
  {
    /// <summary>
    /// Without onException, a fault is not caught and is rethrown from this async void method.
    /// </summary>
    public static async void SafeFireAndForget(this Task task, bool continueOnCapturedContext = true, Action<Exception>? onException = null)
    {
      try
      {
        await task.ConfigureAwait(continueOnCapturedContext);
      }
      catch(Exception e) when (onException != null)
      {
        onException(e);
      }
    }
  }
}
