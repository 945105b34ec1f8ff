/*
 * Shows a wait cursor across the application and blocks mouse input while its form is active.
 * Construction starts waiting at once, the form's Activated and Deactivate events switch waiting
 * on and off, and Dispose unhooks those events and stops waiting. While waiting, the instance is
 * registered as an application message filter that swallows the listed mouse messages; keyboard
 * and other messages pass through.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Utility;

public class MouseMessageFilter : IMessageFilter, IDisposable
{
    public enum WMessages
    {
        WmMousemove = 512,
        WmLbuttondown = 513,
        WmLbuttonup = 514,
        WmLbuttondblclk = 515,
        WmRbuttondown = 516,
        WmRbuttonup = 517,
        WmRbuttondblclk = 518
    }

    private readonly Form m_form;

    /// <summary>
    /// True while the filter is registered; guarded by m_lockWaiting, so repeated starts or stops
    /// add or remove the filter only once.
    /// </summary>
    private bool m_isWaiting;

    private readonly object m_lockWaiting = new object();

    public MouseMessageFilter(Form form)
    {
        m_form = form;
        Begin();
    }

    /// <summary>
    /// Returning true removes the message from the queue; the cases are mouse move and left or
    /// right button down, up and double-click.
    /// </summary>
    public bool PreFilterMessage(ref Message m)
    {
        switch ((WMessages)m.Msg)
        {
            case WMessages.WmMousemove:
            case WMessages.WmLbuttondown:
            case WMessages.WmLbuttonup:
            case WMessages.WmLbuttondblclk:
            case WMessages.WmRbuttondown:
            case WMessages.WmRbuttonup:
            case WMessages.WmRbuttondblclk:
                return true;
            default:
                return false;
        }
    }

    public void Dispose()
    {
        if (m_form != null)
        {
            m_form.Activated -= OnFormActivated;
            m_form.Deactivate -= OnFormDeactivated;
            StopWaitCursor();
        }
    }

    private void Begin()
    {
        // With a null form no events are hooked and the cursor is never changed.
        if (m_form != null)
        {
            m_form.Activated += OnFormActivated;
            m_form.Deactivate += OnFormDeactivated;
            StartWaitCursor();
        }
    }

    private void StartWaitCursor()
    {
        // Goes through InvokeIfRequired so the cursor change happens on the form's thread even
        // when the filter is created or disposed on another thread.
        m_form.InvokeIfRequired(delegate
        {
            SetWaitCursor(useWaitCursor: true);
        });
    }

    private void StopWaitCursor()
    {
        m_form.InvokeIfRequired(delegate
        {
            SetWaitCursor(useWaitCursor: false);
        });
    }

    private void OnFormDeactivated(object sender, EventArgs e)
    {
        StopWaitCursor();
    }

    private void OnFormActivated(object sender, EventArgs e)
    {
        StartWaitCursor();
    }

    private void SetWaitCursor(bool useWaitCursor)
    {
        lock (m_lockWaiting)
        {
            if (m_isWaiting != useWaitCursor)
            {
                m_isWaiting = useWaitCursor;
                Application.UseWaitCursor = useWaitCursor;
                m_form.UseWaitCursor = useWaitCursor;
                if (useWaitCursor)
                {
                    Application.AddMessageFilter(this);
                }
                else
                {
                    Application.RemoveMessageFilter(this);
                }
                // DoEvents pumps pending messages so the cursor change shows immediately.
                Application.DoEvents();
            }
        }
    }
}
