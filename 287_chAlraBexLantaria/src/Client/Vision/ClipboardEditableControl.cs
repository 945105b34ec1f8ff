/*
 * Base user control that stores cut, copy and paste availability as three flags and raises the
 * matching change event whenever a flag actually changes; ClipboardController subscribes to these
 * events while the control is focused. Derived controls set the flags as their state changes and
 * override Cut, Copy and Paste, whose base versions do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Vision
{

    public class ClipboardEditableControl : XtraUserControl, IClipboardEditableControl
    {
        #region Members

        private bool m_canCut;
        private bool m_canCopy;
        private bool m_canPaste;
        private IContainer components;

        #endregion

        #region Constructor

        public ClipboardEditableControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        public event ch.AlraBex.Lantaria.EventHandler<IClipboardEditableControl, EventArgs> CanCutChanged;
        public event ch.AlraBex.Lantaria.EventHandler<IClipboardEditableControl, EventArgs> CanCopyChanged;
        public event ch.AlraBex.Lantaria.EventHandler<IClipboardEditableControl, EventArgs> CanPasteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Setting an unchanged value returns early, so no event fires; only a real flip between
        /// false and true notifies listeners.
        /// </summary>
        public bool CanCut
        {
            get => m_canCut;
            set
            {
                if (value.Equals(m_canCut))
                {
                    return;
                }

                m_canCut = value;
                NotifyCanCutChanged();
            }
        }

        /// <summary>
        /// Virtual, unlike CanCut and CanPaste, so a subclass can compute or intercept copy
        /// availability.
        /// </summary>
        public virtual bool CanCopy
        {
            get => m_canCopy;
            set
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
            set
            {
                if (value.Equals(m_canPaste))
                {
                    return;
                }

                m_canPaste = value;
                NotifyCanPasteChanged();
            }
        }

        #endregion

        #region Public methods

        public virtual void Cut()
        {
        }

        public virtual void Copy()
        {
        }

        public virtual void Paste()
        {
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

        /// <summary>
        /// Disposes the designer components container only on explicit disposal, not during
        /// finalization, then lets the base class release the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
