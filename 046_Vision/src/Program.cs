/*
 * Starts the Vision desktop application and keeps later launches with a non-project argument in
 * the first running instance. With no arguments, or when any argument has the project extension,
 * it opens a main form directly, passing args[0] when there is one. Otherwise a named mutex
 * decides which process is the first instance. That instance records its own argument, listens on
 * a named pipe for arguments from later launches, and restarts a one-second timer on each message.
 * Once no message has arrived for a second, the timer releases the mutex and hands every collected
 * file to the form, while later launches only write their argument to the pipe and exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Vision;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;
using System.Timers;

using Timer = System.Timers.Timer;

#pragma warning disable CA1822 // Mark members as static

static class Program
{
	readonly static Logger _logger = LoggerProvider.GetLogger( "VisionService" );
	const string MUTEX_NAME = "CymeDor-StartMutex-22f18ea8-1b6a-446d-9d92-ffeeabd81e8f";
	const string PIPE_NAME = "CymeDor-StartPipe-8f5017fb-09fb-4928-9cbd-2e3cf11ffe8a";

	readonly static List<string> m_files = new List<string>();

	static Timer m_timer;
	static MainForm m_mainForm;
	static Mutex m_mutex;
	static NamedPipeServerStream m_pipeServer;

	[STAThread]
	static void Main( string[] args )
	{
		try
		{
			var technicalLogSettings = LantariaTechnicalLogSettings.GetInstance();
			technicalLogSettings.ApplySettings();

			// Any argument with the project extension selects this path, but the form is given
			// args[0].
			if( !args.Any() || args.Any( IsVisionProjectFile ) )
			{
				IntializeProgram();

				var mainForm = args.Any() ? new MainForm( args[ 0 ] ) : new MainForm();
				mainForm.Initialize();
				Application.Run( mainForm );
			}
			else
			{
				m_mutex = new Mutex( false, MUTEX_NAME );
				bool processAsFirstInstance;
				try
				{
					// WaitOne(0) tests ownership without blocking, and an abandoned mutex still
					// grants ownership, so both cases count as the first instance.
					processAsFirstInstance = m_mutex.WaitOne( 0 );
				}
				catch( AbandonedMutexException )
				{
					processAsFirstInstance = true;
				}

				if( processAsFirstInstance )
				{
					lock( m_files )
					{
						m_files.Add( args[ 0 ] );
					}

					try
					{
						// This first server allows one pipe instance, and ConnectCallback
						// recreates it with 254.
						m_pipeServer = new NamedPipeServerStream( PIPE_NAME, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous );
						m_pipeServer.BeginWaitForConnection( ConnectCallback, m_pipeServer );
					}
					catch( Exception exception )
					{
						_logger.Error( exception, "Could not connect to server pipe" );
					}

					IntializeProgram();

					m_mainForm = new MainForm();
					m_mainForm.Initialize();

					// The timer fires once, 1000 ms after its last restart in ConnectCallback, so
					// files that arrive in a burst are loaded together.
					m_timer = new Timer();
					m_timer.Elapsed += OnTimerElapsed;
					m_timer.AutoReset = false;
					m_timer.Interval = 1000; //ms
					m_timer.AutoReset = false;
					m_timer.Start();

					Application.Run( m_mainForm );
				}
				else
				{
					try
					{
						using( var pipeClient = new NamedPipeClientStream( ".", PIPE_NAME, PipeDirection.InOut ) )
						{
							var ss = new StreamString( pipeClient );
							// Connect waits up to 2000 ms, and on timeout the exception is logged
							// and this argument is not delivered.
							pipeClient.Connect( 2000 );

							ss.WriteString( args[ 0 ] );
							// Blocks until the server has read the bytes, so leaving the using
							// block does not cut the message short.
							pipeClient.WaitForPipeDrain();
						}
					}
					catch( Exception exception )
					{
						_logger.Error( exception, "Could not connect to client pipe" );
					}
				}
			}
		}
		catch( LantariaLicenseValidationException )
		{
			//Application already closed by LantariaApplication.Close()
		}
		catch( Exception ex )
		{
			_logger.Fatal( ex, "Unhandled exception occurred" );
			LantariaMessageBox.ShowUnhandledError( ex );
		}
		finally
		{
			MonitoredThread.LogRunningThreadsInfo();
			MonitoredTaskBase.LogRunningTasksInfo();
		}
	}

	static void IntializeProgram()
	{
		LantariaApplication.Initialize( _logger, true );
		AssembliesLoader.Load();
		WinformAssembliesLoader.Load();
		ProgramSettings.Instance.InitializeSettings();
	}

	static void ConnectCallback( IAsyncResult result )
	{
		try
		{
			m_pipeServer = (NamedPipeServerStream)result.AsyncState;
			// Completes the pending wait; if the server was disposed this throws and the empty
			// catch ends the listening loop.
			m_pipeServer.EndWaitForConnection( result );

			try
			{
				var ss = new StreamString( m_pipeServer );
				var response = ss.ReadString();

				lock( m_files )
				{
					m_files.Add( response );
				}
				lock( m_timer )
				{
					// Stop followed by Start resets the one-second countdown.
					m_timer.Stop();
					m_timer.Start();
				}
			}
			catch( Exception exception )
			{
				_logger.Error( exception, "Could not process message on pipe server" );
			}

			//reseting pipe server for processing multiple messages
			m_pipeServer.Dispose();
			// A fresh server is needed for each message because a connected server stream cannot
			// wait for another client.
			m_pipeServer = new NamedPipeServerStream( PIPE_NAME, PipeDirection.InOut, 254, PipeTransmissionMode.Byte, PipeOptions.Asynchronous );
			m_pipeServer.BeginWaitForConnection( ConnectCallback, m_pipeServer );
		}
		catch
		{
		}
	}

	static void OnTimerElapsed( object sender, ElapsedEventArgs elapsedEventArgs )
	{
		try
		{
			//to avoid stop/start given timer
			m_timer.Elapsed -= OnTimerElapsed;
			m_timer.Dispose();
			m_timer = null;

			//invoking main form to release mutex in its thread
			m_mainForm.Invoke(() =>
            {
                // ReleaseMutex must run on the thread that acquired the mutex, which is the UI
                // thread in Main, while Elapsed runs on a pool thread.
                m_mutex.ReleaseMutex();
                m_mutex.Dispose();
                m_mutex = null;
            });

			m_pipeServer.Dispose();

			lock( m_files )
			{
				m_mainForm.LoadFiles( m_files );
			}
		}
		catch( Exception exception )
		{
			_logger.Error( exception, "Could not process timer event" );
		}
	}

	static bool IsVisionProjectFile( string file )
	{
		if( string.IsNullOrEmpty( file ) )
		{
			return false;
		}

		try
		{
			// GetExtension returns the extension with its dot, so ".Foo" becomes "foo" before the
			// comparison, and any exception yields false.
			return Path.GetExtension( file ).ToLower().Trim( '.' ) == ProjectManager.PROJECT_EXTENSION;
		}
		catch
		{
			return false;
		}
	}
}
