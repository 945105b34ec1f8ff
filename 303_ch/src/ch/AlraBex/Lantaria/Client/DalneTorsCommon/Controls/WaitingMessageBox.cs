using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
  /// <summary>
  ///   Defines a waiting message box class, which contains a message and a waiting bar.
  /// </summary>
  public class WaitingMessageBox : Form
  {
    #region construction / destruction

    /// <summary>
    ///   The default constructor.
    /// </summary>
    public WaitingMessageBox()
    {
      InitializeComponent();

      // Subscribing to a static event keeps this form reachable from NUIManager until Dispose
      // unsubscribes it.
      NUIManager.GlobalPaletteChange += OnGlobalPaletteChange;
      // Applies the current palette at once, since the event only fires on later changes.
      OnGlobalPaletteChange(null, null);
    }

    #endregion

    #region functions

    /// <summary>
    ///   Starts the waiting.
    /// </summary>
    public void BeginWait()
    {
      // The bar may be started from a worker thread; the call is then queued to the UI thread and
      // returns before the bar has actually started.
      if (m_waitingBar.InvokeRequired)
      {
        m_waitingBar.BeginInvoke(new ThreadStart(
                                   delegate { m_waitingBar.BeginWait(); }
                                   ));
        return;
      }

      m_waitingBar.BeginWait();
    }

    /// <summary>
    ///   Ends the waiting.
    /// </summary>
    public void EndWait()
    {
      // As with BeginWait, a cross-thread call is only queued, so the bar may still be running
      // when this returns.
      if (m_waitingBar.InvokeRequired)
      {
        m_waitingBar.BeginInvoke(new ThreadStart(
                                   delegate { m_waitingBar.EndWait(); }
                                   ));
        return;
      }

      m_waitingBar.EndWait();
    }

    /// <summary>
    ///   Applies the palette to waiting bar.
    /// </summary>
    public void ApplyPaletteToControl()
    {
      // With no global palette set, the bar keeps its current look; PaletteInheritance is None, so
      // it never picks up a palette except through this method.
      if (NUIManager.Palette != null)
      {
        m_waitingBar.ApplyPalette(NUIManager.Palette);
      }
    }

    #endregion

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    ///   true if managed resources should be disposed;
    ///   otherwise, false.
    /// </param>
    protected override void Dispose(Boolean disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      // Runs even when disposing is false, so the static subscription is removed on every dispose
      // path.
      NUIManager.GlobalPaletteChange -= OnGlobalPaletteChange;
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private IContainer components;
    private NWaitingBar m_waitingBar;

    private void OnGlobalPaletteChange(Object sender, EventArgs e)
    {
      ApplyPaletteToControl();
    }

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources =
        new ComponentResourceManager(typeof(WaitingMessageBox));
      m_waitingBar = new NWaitingBar();
      SuspendLayout();
      // 
      // m_waitingBar
      // 
      resources.ApplyResources(m_waitingBar, "m_waitingBar");
      m_waitingBar.Name = "m_waitingBar";
      m_waitingBar.PaletteInheritance =
        Nevron.UI.WinForm.Controls.PaletteInheritance.None;
      m_waitingBar.Properties.Text = "Loading...";
      m_waitingBar.Properties.WaitSize = 40;
      // 
      // WaitingMessageBox
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      ControlBox = false;
      Controls.Add(m_waitingBar);
      FormBorderStyle = FormBorderStyle.None;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "WaitingMessageBox";
      ShowIcon = false;
      ShowInTaskbar = false;
      SizeGripStyle = SizeGripStyle.Hide;
      ResumeLayout(false);

    }

    #endregion
  }
}
