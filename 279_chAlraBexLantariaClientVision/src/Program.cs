/*
 * Starts the desktop client and passes file paths between processes so that one running window
 * collects them. Launched with no arguments or with a project-file argument, it opens a main form
 * directly. Otherwise a named mutex picks one process to own the window. That process listens on a
 * named pipe and adds each received path to a shared list. It loads the whole list into its form
 * once a one-second timer runs out with no new arrivals, while a process that cannot take the
 * mutex writes its first argument into the pipe and exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Vision
{
   internal static partial class Program
   {
      private static readonly Logger _logger = LoggerProvider.GetLogger("Client.Vision.Program");
      /// <summary>
      /// Every process must use the same mutex and pipe names, since these strings are the only
      /// link between a launching process and the one that owns the window.
      /// </summary>
      [Obfuscation(Exclude = true)]
      private const String MUTEX_NAME = "CymeDor-StartMutex-22f18ea8-1b6a-446d-9d92-ffeeabd81e8f";
      [Obfuscation(Exclude = true)]
      private const String PIPE_NAME = "CymeDor-StartPipe-8f5017fb-09fb-4928-9cbd-2e3cf11ffe8a";
      private static   System.Timers.Timer               m_timer;
      private static   MainForm                          m_mainForm;
      /// <summary>
      /// Holds paths waiting to be loaded; the pipe callback writes it and timer expiry reads it on
      /// other threads, so every access takes a lock on the list.
      /// </summary>
      private static readonly List<String>               m_files = new List<String>();
      private static          Mutex                      m_mutex;
      private static          NamedPipeServerStream      m_pipeServer;

      [STAThread]
      private static void Main( String[] args )
         {
         try
            {
            LantariaTechnicalLogSettings.GetInstance().ApplySettings();

            // A project file, or no argument at all, skips the mutex and pipe and gives this
            // process its own window, opening args[0] when arguments exist.
            if( !args.Any() || args.Any( IsVisionProjectFile ) )
               {
               IntializeProgram();
               MainForm mainForm;
               if( args.Any() )

                  mainForm = new MainForm( args[0] );
               else
                  {
                  mainForm = new MainForm();
                  }

               mainForm.Initialize();
               Application.Run( mainForm );
               }

            else
               {
               m_mutex = new Mutex( false,
                  MUTEX_NAME );

               bool isAlreadyStarted;

               try
                  {
                     // WaitOne(0) returns true at once when this process gains ownership, so true
                     // makes this process the collecting instance despite the variable's name.
                     isAlreadyStarted = m_mutex.WaitOne( 0 );
                  }
               catch( AbandonedMutexException )
                  {
                  // An abandoned mutex still passes ownership to the caller, so it is handled like
                  // a normal acquisition.
                  isAlreadyStarted = true;
                  }

               if( isAlreadyStarted )
                  {
                  lock( m_files )
                     {
                     // The process's own argument goes into the list first, so it is loaded
                     // together with paths sent by later launches.
                     m_files.Add( args[0] );
                     }

                  try
                     {
                     // Only one server instance is allowed here; the callback replaces it after
                     // each client.
                     m_pipeServer = new NamedPipeServerStream( PIPE_NAME,
                        PipeDirection.InOut,
                        1,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous );
                     m_pipeServer.BeginWaitForConnection( ConnectCallback,
                        m_pipeServer );
                     }
                  catch( Exception e )
                     {
                     _logger.Error( e, "Fail to start file path receiver pipe." );
                     }

                  IntializeProgram();
                  m_mainForm = new MainForm();
                  m_mainForm.Initialize();

                  // The timer is a quiet period: each received path restarts it, and it fires once
                  // after the last one, so files arriving at 0, 0.6 and 1.2 seconds load together
                  // at about 2.2 seconds.
                  m_timer          =  new System.Timers.Timer();
                  m_timer.Elapsed  += OnTimerElapsed;
                  m_timer.AutoReset = false;
                  m_timer.Interval  = 1000;
                  m_timer.AutoReset = false;
                  m_timer.Start();

                  Application.Run( m_mainForm );
                  }
               else
                  {
                  try
                     {
                     using( NamedPipeClientStream client = new NamedPipeClientStream( ".",
                        PIPE_NAME,
                        PipeDirection.InOut ) )
                        {
                        StreamString ss = new StreamString( client );
                        // Connect waits up to 2000 ms for the owning process's server; on timeout
                        // the exception is logged and the path is dropped.
                        client.Connect( 2000  );

                        ss.WriteString( args[0] );

                        // Blocks until the server has read the string, so disposing the client
                        // does not cut off the data.
                        client.WaitForPipeDrain();
                        }
                     }
                  catch( Exception e )
                     {
                     _logger.Error( e, "Fail to send file path to first instance." );
                     }
                  }
               }
            return;
            }
         catch( LantariaLicenseValidationException )
            {
            // A failed license check ends the program without the fatal log or error dialog below.
            return;
            }
         catch( Exception ex)
            {
            _logger.Fatal( ex, "Global Application exception.");
            LantariaMessageBox.ShowUnhandledError( ex);
            }
         finally
            {
            // Runs on every exit path, including after the window closes, to log threads and tasks
            // still alive.
            MonitoredThread.LogRunningThreadsInfo();
            MonitoredTaskBase.LogRunningTasksInfo();
            }
         }

      private static void IntializeProgram()
         {
         LantariaApplication.Initialize( _logger, true );
         LoadAssemblies();
         ProgramSettings.Instance.InitializeSettings();
         }

      private static void ConnectCallback( IAsyncResult result )
         {
         try
            {
            m_pipeServer = (NamedPipeServerStream)result.AsyncState;
            m_pipeServer.EndWaitForConnection( result );

            try
               {
               StreamString ss       = new StreamString( m_pipeServer );
               String       filePath = ss.ReadString();
               lock( m_files )
                  {
                  m_files.Add( filePath );
                  }

               // Stop followed by Start restarts the full 1000 ms countdown instead of letting the
               // earlier one finish.
               lock( m_timer )
                  {
                  m_timer.Stop();
                  m_timer.Start();
                  }
               }
            catch( Exception e )
               {
               _logger.Error( e, "Cannot get file from client." );
               }
            // Each server stream serves one client; a fresh one then listens for the next launch,
            // so paths can keep arriving one after another.
            m_pipeServer.Dispose();

            m_pipeServer  = new NamedPipeServerStream( PIPE_NAME,
               PipeDirection.InOut,
               254,
               PipeTransmissionMode.Byte,
               PipeOptions.Asynchronous );
            m_pipeServer.BeginWaitForConnection( ConnectCallback,
               m_pipeServer );
            }
         catch
            {
            // Catch the IOException that is raised if the pipe is broken
            // or disconnected
            }
         }

      private static void OnTimerElapsed( object sender, System.Timers.ElapsedEventArgs elapsedEventArgs )
         {
         try
            {
            // The handler detaches and disposes the timer so the collection phase ends after one
            // load.
            m_timer.Elapsed -= OnTimerElapsed;
            m_timer.Dispose();
            m_timer = null;
            // ReleaseMutex must run on the thread that acquired the mutex; Elapsed fires on a pool
            // thread, so the release is sent to the form's thread, the one that ran Main.
            m_mainForm.Invoke( (Action) ( () =>
               {
                  m_mutex.ReleaseMutex();
                  m_mutex.Dispose();
                  m_mutex = null;
               }));
            // Disposing the server stops accepting new paths once the collected list goes to the
            // form.
            m_pipeServer.Dispose();
            lock( m_files )
               {
               m_mainForm.LoadFiles( m_files );
               }
            }
         catch( Exception e )
            {
            _logger.Error( e, "Error when loading files" );
            }
         }

      private static Boolean IsVisionProjectFile( String file )
         {
         if( String.IsNullOrEmpty( file ) )
            {
            return false;
            }

         try
            {
            // "Plan.VSVision" gives ".VSVision", then ".vsvision", then "vsvision", which matches;
            // a path without an extension gives an empty string and fails.
            return Path.GetExtension( file )
                       .ToLower()
                       .Trim( '.' ) == "vsvision";
            }
         catch
            {
            // Any exception while parsing the path counts as not a project file.
            return false;
            }
         }
      }
   }
