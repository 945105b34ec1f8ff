using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
  /// <summary>
  ///   Provides an easy way to programmatically launch a command-line process
  ///   such as regsvr32.
  ///   This class may be used in an interactive manner - starting the process,
  ///   reading input character by character, and waiting for the process to exit.
  ///   This class can also be used in an async manner - starting the process,
  ///   providing an event handler for the ERORR_DATA and/or the OUTPUT_DATA
  ///   events - then waiting for the process to exit, or killing it.
  /// </summary>
  public class CommandLineProcess : IDisposable 
  {

    #region Private Fields

    /// <summary>
    ///   The underlying .NET process object.
    /// </summary>
    private readonly Process m_process;

    /// <summary>
    ///   What to return as exit code if process is killed.
    /// </summary>
    public const int PROCESS_KILLED = -1;

    /// <summary>
    ///   Buffer used to pull data out of the output stream.
    /// </summary>
    readonly StringBuilder m_output;

    /// <summary>
    ///   Buffer used to pull data out of the error stream.
    /// </summary>
    readonly StringBuilder m_error;

    /// <summary>
    ///   Wait handle indicating whether or not an error has occured or not.
    ///   Is set each time data is available on the error channel. This allows
    ///   the waiting code to exit killing the underlying process.
    /// </summary>
    private readonly AutoResetEvent m_errWaitHandle;

    #endregion Private Fields

    #region Public Properties

    /// <summary>
    ///   Returns the FileName used when starting the process.
    /// </summary>
    public string FileName
    {
      get
      {
        return m_process.StartInfo.FileName;
      }
    }

    /// <summary>
    ///   Returns the Arguments used when starting the process.
    /// </summary>
    public string Arguments
    {
      get
      {
        return m_process.StartInfo.Arguments;
      }
    }

    /// <summary>
    /// Gets the captured output.
    /// </summary>
    public string Output
    {
      get
      {
        return m_output.ToString();
      }
    }

    /// <summary>
    /// Gets the captured error output.
    /// </summary>
    public string Error
    {
      get
      {
        return m_error.ToString();
      }
    }

    #endregion Public Properties


    /// <summary>
    /// Constructor - the fileName cannot be null. <code>Arguments</code> can be null.
    /// </summary>
    /// <param name="fileName">The fileName of the process to execute.</param>
    /// <param name="arguments">The arguments.</param>
    public CommandLineProcess(string fileName, string arguments= null)
    {

      // UseShellExecute must stay false, because .NET refuses to redirect standard output or error
      // when the shell launches the process.
      var startInfo = new ProcessStartInfo(fileName, arguments)
      {
        CreateNoWindow = true,
        WindowStyle = ProcessWindowStyle.Hidden,
        UseShellExecute = false,
        ErrorDialog = false,
        RedirectStandardOutput = true,
        RedirectStandardError = true,
      };

      m_process = new Process
      {
        StartInfo = startInfo
      };

      m_output = new StringBuilder();
      m_error = new StringBuilder();
      m_errWaitHandle = new AutoResetEvent(false);

      // A null Data marks the end of the stream and is skipped. When a caller has attached
      // OutputDataReceived, lines go only to that handler and Output stays empty.
      m_process.OutputDataReceived += (sender, e) =>
      {
        if (e.Data != null)
        {
          if (OutputDataReceived != null)
          {
            OutputDataReceived(sender, e);
          }
          else
          {
            m_output.AppendLine(e.Data);
          }
        }
      };

      // The wait handle is set for every non-null error line, even when a caller's handler takes
      // the line. So any stderr output makes WaitForCompletion kill the process.
      m_process.ErrorDataReceived += (sender, e) =>
      {
        if (e.Data != null) {
          if (ErrorDataReceived != null)
          {
            ErrorDataReceived(sender, e);
          }
          else
          {
            m_error.AppendLine(e.Data);
          }
          m_errWaitHandle.Set();
        }
      };
    }

    /// <summary>
    /// Message pump waiting for the process to exit - or analyzing messages and counting milestones.
    /// </summary>
    /// <returns>The process exit code if there was no error, or <code>PROCESS_KILLED</code> if an error happened and the process was killed.</returns>
    public int WaitForCompletion()
    {

      // Polls once per second. If the process exits before a poll notices an error, the loop is
      // skipped and the real exit code is returned even though stderr had data.
      while (m_process.WaitForExit(1000) == false)
      {

        // AutoResetEvent clears itself when this wait succeeds. A 1 ms timeout keeps the loop from
        // blocking here.
        if (m_errWaitHandle.WaitOne(1))
        {
          Kill();
          return PROCESS_KILLED;
        }
        
        if (ExecuteWhenWaiting != null)
        {
          // A new CancelEventArgs is created on every poll, so a handler must set Cancel during
          // this call for the process to be killed.
          var e = new CancelEventArgs();
          ExecuteWhenWaiting(this, e);

          // We have to honor the user cancel by killing the process if n
          // ecessary.
          if (e.Cancel)
          { 
            Kill();
            return PROCESS_KILLED;
          }
        }
      };

      // The parameterless wait also blocks until the redirected output and error streams are drained.
      m_process.WaitForExit();

      // ExitCode throws if the process has not exited. Any such failure is reported as
      // PROCESS_KILLED.
      try
      {
        // The next call will throw if the process is not complete - should never happen though
        return m_process.ExitCode;
      }
      catch (Exception e)
      {
        Debug.WriteLine(e.Message + e.StackTrace);
        return PROCESS_KILLED;
      }
    }

    /// <summary>
    /// Starts the process asynchronously.
    /// </summary>
    public void Start()
    {
      // File.Exists does not search PATH, so a bare executable name is rejected here even if
      // Process.Start could resolve it.
      if (!File.Exists(m_process.StartInfo.FileName))
      {
        throw new FileNotFoundException("The executable could not be found.", m_process.StartInfo.FileName);
      }

      if (!m_process.Start())
      {
        throw new NotSupportedException("The process could not be started.");
      }

      // These must come after Start. Until they are called, no data events are raised.
      m_process.BeginOutputReadLine();
      m_process.BeginErrorReadLine();
    }

    /// <summary>
    /// Closes and kills the process after 1 second.
    /// </summary>
    private void Kill()
    {
      // Sometimes it can take a while before the process realizes that the calling 
      // thread closed the stream. We therefore wait one second.
      Thread.Sleep(1000); 
      try
      {
        // Id is read before Close because Close releases the process handle and Id can no longer
        // be read after that.
        var processId = m_process.Id;
        m_process.Close();

        // Sometimes it can take a while before the process realizes that the calling 
        // thread closed the stream. We therefore wait one second.
        Thread.Sleep(1000);

        // The closed object can no longer kill, so the process is reopened by id. If it is already
        // gone, GetProcessById throws and the catch swallows it.
        using (var process = Process.GetProcessById(processId))
        {
          if (!process.HasExited)
          {
            process.Kill();
          }
        }
      }
      catch
      {
        // ignored as process might have already been killed
      }
    }

    /// <summary>
    /// Implementation of the IDisposable interface.
    /// </summary>
    public void Dispose()
    {
      // Disposing does not stop a child process that is still running.
      m_process.Dispose();
      m_errWaitHandle.Dispose();
    }

    #region Events

    /// <summary>
    /// Class callers may use to take specific action when data is received through
    /// the STDOUT channel.
    /// </summary>
    public DataReceivedEventHandler OutputDataReceived;

    /// <summary>
    /// Class callers may use to take specific action when data is received through
    /// the STDERR channel.
    /// </summary>
    public DataReceivedEventHandler ErrorDataReceived;

    /// <summary>
    /// Class callers may use to take specific action when we're waiting for the process to end.
    /// </summary>
    public CancelEventHandler ExecuteWhenWaiting;
    #endregion

  }
}
