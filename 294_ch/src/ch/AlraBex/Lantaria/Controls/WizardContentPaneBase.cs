/*
 * Serves as the base for wizard content panes, wrapping a DXErrorProvider for per-control error
 * icons and the HasErrors check. After the first load it attaches change handlers to every editor
 * in its control tree, so any edit calls the virtual UpdateControlState. While that method runs,
 * all handlers are detached, so a subclass can set editor values without re-entering. Subclasses
 * report problems through ClearErrors and SetError, then read HasErrors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ch.AlraBex.Lantaria.Controls
{
    public class WizardContentPaneBase : WizardUserControl
    {
        /// <summary>
        /// Counts handler registrations. OnFirstLoad raises it to 1,
        /// DisableControlChangeNotification requires exactly 1 and lowers it to 0, and
        /// EnableControlChangeNotification refuses to run while it is 1.
        /// </summary>
        private int m_registeredCount;

        private IContainer components;
        private DXErrorProvider m_dxErrorProvider;

        public delegate void SetErrorDelegate(Control control, string errorMessage);

        /// <summary>
        /// Subclasses override this to relabel the Next button for their step.
        /// </summary>
        public virtual string NextButtonText => Winform.Properties.Resources.NextButtonDefaultText;

        /// <summary>
        /// Get-only and virtual: subclasses override the getter, while the base constructor fixes
        /// the stored value to false.
        /// </summary>
        public virtual bool Skip { get; }

        public bool HasErrors => m_dxErrorProvider.HasErrors;

        public WizardContentPaneBase() : base()
        {
            InitializeComponent();
            Skip = false;
        }

        public WizardContentPaneBase(string shortDescription) : this(shortDescription, string.Empty)
        {
        }

        public WizardContentPaneBase(string shortDescription, string longDescription) : this()
        {
            ShortDescriptionText = shortDescription;
            LongDescriptionText = longDescription;
        }

        public virtual string GetHelpTopic()
        {
            return "";
        }

        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            m_registeredCount++;
            RegisterControlsForNotification(this, true);
        }

        protected virtual void UpdateControlState(object sender)
        {
        }

        protected void EnableControlChangeNotification()
        {
            if (m_registeredCount == 1)
            {
                throw new ApplicationException("Abilitazione gia abilitata");
            }

            m_registeredCount++;
            RegisterControlsForNotification(this, true);
        }

        protected void DisableControlChangeNotification()
        {
            if (m_registeredCount != 1)
            {
                throw new ApplicationException("Disabilitazione gia disabilitata");
            }

            RegisterControlsForNotification(this, false);
            m_registeredCount--;
        }

        protected void ClearErrors()
        {
            m_dxErrorProvider.ClearErrors();
        }

        protected void SetError(Control control, string errorMessage)
        {
            SetErrorMessageAndType(control, errorMessage, ErrorType.Critical);
        }

        protected void SetError(Control control, string errorMessage, ErrorIconAlignment alignment)
        {
            SetErrorMessageAndType(control, errorMessage, ErrorType.Critical, alignment);
        }

        /// <summary>
        /// Check boxes get their icon on the left, other controls on the right. A caller that needs
        /// another side uses the overload that takes an alignment.
        /// </summary>
        protected void SetErrorMessageAndType(Control control, string errorMessage, ErrorType errorType)
        {
            m_dxErrorProvider.SetError(control, errorMessage);
            m_dxErrorProvider.SetErrorType(control, errorType);

            ErrorIconAlignment errorIconAlignment = ErrorIconAlignment.MiddleRight;
            if (control is CheckEdit)
            {
                errorIconAlignment = ErrorIconAlignment.MiddleLeft;
            }

            m_dxErrorProvider.SetIconAlignment(control, errorIconAlignment);
        }

        protected void SetErrorMessageAndType(Control control, string errorMessage, ErrorType errorType, ErrorIconAlignment alignment)
        {
            m_dxErrorProvider.SetError(control, errorMessage);
            m_dxErrorProvider.SetErrorType(control, errorType);
            m_dxErrorProvider.SetIconAlignment(control, alignment);
        }

        /// <summary>
        /// Walks the control tree recursively. The type tests are ordered, so a TextEdit, including
        /// a ButtonEdit, is caught before the wider BaseEdit test. Editors are hooked but not
        /// searched further, and every other control is treated as a container and descended into.
        /// </summary>
        private void RegisterControlsForNotification(Control parent, bool register)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is TextEdit)
                {
                    if (register)
                    {
                        // Also sets buffered EditValueChanged firing with a 500 ms delay on each
                        // text editor it registers.
                        control.TextChanged += OnValueChanged;
                        ((TextEdit)control).Properties.EditValueChangedDelay = 500;
                        ((TextEdit)control).Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                    }
                    else
                    {
                        control.TextChanged -= OnValueChanged;
                    }
                }
                else
                {
                    if (control is CheckEdit)
                    {
                        if (register)
                        {
                            ((CheckEdit)control).CheckedChanged += OnValueChanged;
                        }
                        else
                        {
                            ((CheckEdit)control).CheckedChanged -= OnValueChanged;
                        }
                    }
                    else
                    {
                        if (control is BaseEdit)
                        {
                            if (register)
                            {
                                ((BaseEdit)control).EditValueChanged += OnValueChanged;
                            }
                            else
                            {
                                ((BaseEdit)control).EditValueChanged -= OnValueChanged;
                            }
                        }
                        else
                        {
                            RegisterControlsForNotification(control, register);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The finally block reattaches the handlers even if UpdateControlState throws, so later
        /// edits keep reaching it.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            try
            {
                RegisterControlsForNotification(this, false);
                UpdateControlState(sender);
            }
            finally
            {
                RegisterControlsForNotification(this, true);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dxErrorProvider
            // 
            this.m_dxErrorProvider.ContainerControl = this;
            // 
            // WizardContentPaneBase
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WizardContentPaneBase";
            this.Size = new System.Drawing.Size(540, 300);
            ((System.ComponentModel.ISupportInitialize)(this.m_dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
