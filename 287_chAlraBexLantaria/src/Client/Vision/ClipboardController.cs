/*
 * Tracks which registered control has focus and mirrors its cut, copy and paste availability in
 * its own CanCut, CanCopy and CanPaste properties. It raises change events so that dependent UI
 * can follow. A control is registered once, and the controller then hooks its Enter and Leave
 * events. On Enter, the focused control becomes active, its three flags are copied, and its change
 * events are subscribed so later changes flow through. On Leave, those subscriptions are removed
 * and all three flags drop to false. Disposing unhooks every registered control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Core;

namespace ch.AlraBex.Lantaria.Client.Vision
{

    public class ClipboardController : IDisposable
    {
        #region Members

        /// <summary>
        /// Registered controls, guarded by m_lock for registration and removal; each entry is also
        /// a Control whose Enter and Leave are hooked.
        /// </summary>
        private readonly List<IClipboardEditableControl> m_clipboardEditableControls;
        /// <summary>
        /// Set on Enter and cleared on Leave; null when no registered control has focus.
        /// </summary>
        private IClipboardEditableControl m_activeClipboardEditableControl;
        /// <summary>
        /// Cached copies of the active control's flags, false when nothing is active.
        /// </summary>
        private bool m_canCut;
        private bool m_canCopy;
        private bool m_canPaste;

        #endregion

        #region Constructor

        public ClipboardController()
        {
            m_clipboardEditableControls = new List<IClipboardEditableControl>();
        }

        #endregion

        #region Events

        public event EventHandler<ClipboardController, EventArgs> CanCutChanged;
        public event EventHandler<ClipboardController, EventArgs> CanCopyChanged;
        public event EventHandler<ClipboardController, EventArgs> CanPasteChanged;

        #endregion

        #region Properties

        public bool CanCut
        {
            get => m_canCut;
            // Only the controller sets this, and assigning the same value is a no-op, so
            // subscribers see one event per real change; e.g. entering a control whose CanCut is
            // true after a Leave fires CanCutChanged once.
            private set
            {
                if (value.Equals(m_canCut))
                {
                    return;
                }

                m_canCut = value;
                NotifyCanCutChanged();
            }
        }

        public bool CanCopy
        {
            get => m_canCopy;
            private set
            {
                if (value.Equals(m_canCopy))
                {
                    return;
                }

                m_canCopy = value;
                NotifyCanCopyChanged();
            }
        }

        public bool CanPaste
        {
            get => m_canPaste;
            private set
            {
                if (value.Equals(m_canPaste))
                {
                    return;
                }

                m_canPaste = value;
                NotifyCanPasteChanged();
            }
        }

        public IClipboardEditableControl ActiveClipboardEditableControl => m_activeClipboardEditableControl;

        #endregion

        #region Public methods

        /// <summary>
        /// Rejects anything that is not a WinForms Control because focus tracking relies on
        /// Control.Enter and Control.Leave; registering the same instance twice throws instead of
        /// hooking the events twice.
        /// </summary>
        public void RegisterControl(IClipboardEditableControl control)
        {
            if (!(control is Control))
            {
                throw new InvalidOperationException(@"IClipboardEditableControl control must implement Control.");
            }

            lock (m_lock)
            {
                if (m_clipboardEditableControls.Contains(control))
                {
                    throw new InvalidOperationException(@"Control is already registered");
                }

                m_clipboardEditableControls.Add(control);
                RegisterControlEvents((Control)control);
            }
        }

        /// <summary>
        /// Controls that were never registered are ignored; the Enter and Leave handlers are
        /// detached before the control leaves the list.
        /// </summary>
        public void UnregisterControl(IClipboardEditableControl control)
        {
            lock (m_lock)
            {
                if (!m_clipboardEditableControls.Contains(control))
                {
                    return;
                }

                UnregisterControlEvents((Control)control);
                m_clipboardEditableControls.Remove(control);
            }
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                // Iterates over a copy because UnregisterControl removes from the list; its nested
                // lock is re-entered by the same thread, which Monitor allows.
                foreach (var control in new List<IClipboardEditableControl>(m_clipboardEditableControls))
                {
                    UnregisterControl(control);
                }
            }

            // The active control's change subscriptions are separate from the Enter and Leave
            // hooks and would otherwise stay attached.
            if (m_activeClipboardEditableControl != null)
            {
                UnregisterActiveClipboardEditableControlEvents(m_activeClipboardEditableControl);
            }
        }

        #endregion

        #region Protected methods

        #endregion

        #region Private methods

        private void RegisterControlEvents(Control control)
        {
            control.Enter += OnControlEnter;
            control.Leave += OnControlLeave;
        }

        private void UnregisterControlEvents(Control control)
        {
            control.Enter -= OnControlEnter;
            control.Leave -= OnControlLeave;
        }

        private void RegisterActiveClipboardEditableControlEvents(IClipboardEditableControl control)
        {
            control.CanCutChanged += OnActiveClipboardEditableControlCanCutChanged;
            control.CanCopyChanged += OnActiveClipboardEditableControlCanCopyChanged;
            control.CanPasteChanged += OnActiveClipboardEditableControlCanPasteChanged;
        }

        private void UnregisterActiveClipboardEditableControlEvents(IClipboardEditableControl control)
        {
            control.CanCutChanged -= OnActiveClipboardEditableControlCanCutChanged;
            control.CanCopyChanged -= OnActiveClipboardEditableControlCanCopyChanged;
            control.CanPasteChanged -= OnActiveClipboardEditableControlCanPasteChanged;
        }

        private void NotifyCanCutChanged()
        {
            CanCutChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCanCopyChanged()
        {
            CanCopyChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCanPasteChanged()
        {
            CanPasteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Event handler methods

        /// <summary>
        /// The sender is the control gaining focus; its flags are copied before subscribing, so the
        /// controller starts in step with it and then follows its change events.
        /// </summary>
        private void OnControlEnter(object sender, EventArgs eventArgs)
        {
            if (!(sender is IClipboardEditableControl control))
            {
                return;
            }

            m_activeClipboardEditableControl = control;

            CanCut = m_activeClipboardEditableControl.CanCut;
            CanCopy = m_activeClipboardEditableControl.CanCopy;
            CanPaste = m_activeClipboardEditableControl.CanPaste;

            RegisterActiveClipboardEditableControlEvents(m_activeClipboardEditableControl);
        }

        /// <summary>
        /// Unsubscribes from the control that is leaving, then reports nothing available until
        /// another registered control is entered.
        /// </summary>
        private void OnControlLeave(object sender, EventArgs eventArgs)
        {
            if (!(sender is IClipboardEditableControl control))
            {
                return;
            }

            UnregisterActiveClipboardEditableControlEvents(control);

            m_activeClipboardEditableControl = null;

            CanCut = false;
            CanCopy = false;
            CanPaste = false;
        }

        /// <summary>
        /// Reads the flag back from the control that raised the event rather than from
        /// m_activeClipboardEditableControl.
        /// </summary>
        private void OnActiveClipboardEditableControlCanCutChanged(IClipboardEditableControl control, EventArgs args)
        {
            CanCut = control.CanCut;
        }

        private void OnActiveClipboardEditableControlCanCopyChanged(IClipboardEditableControl control, EventArgs args)
        {
            CanCopy = control.CanCopy;
        }

        private void OnActiveClipboardEditableControlCanPasteChanged(IClipboardEditableControl control, EventArgs args)
        {
            CanPaste = control.CanPaste;
        }

        #endregion

        /// <summary>
        /// Static, so one lock object is shared by every ClipboardController instance.
        /// </summary>
        private static readonly object m_lock = new object();
    }
}
