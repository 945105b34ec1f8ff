/*
 * Hosts a DevExpress SpinEdit that fills the control, and forwards its value, bounds and decimal
 * setting through properties. Binding writes through Value, which accepts decimal or int and
 * resets the editor to 0 for anything else. Each EditValueChanged from the editor raises
 * ValueChanged, carrying an int when AllowDecimal is false and a decimal otherwise. The handler is
 * attached inside InitializeComponent, so values set from code or by binding also raise
 * ValueChanged. OnUnbind goes through Value with an int 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    ///     Composite control consisting of a spin edit
    /// </summary>
    [ToolboxItem(true)]
    public class LantariaSpinBox : UserControl, IBindable
    {
        /// <summary>
        /// Value type
        /// </summary>
        [Category("Specific Properties")]
        [DefaultValue(0d)]
        public decimal ValueDecimal
        {
            get
            {
                return _spinEdit.Value;
            }
            set
            {
                _spinEdit.Value = value;
            }
        }

        [Category("Specific Properties")]
        [DefaultValue(0d)]
        public decimal Min
        {
            get
            {
                return _spinEdit.Properties.MinValue;
            }
            set
            {
                // Min and Max are written straight to the editor; nothing here checks that Min
                // stays at or below Max.
                _spinEdit.Properties.MinValue = value;
            }
        }

        [Category("Specific Properties")]
        [DefaultValue(100000d)]
        public decimal Max
        {
            get
            {
                return _spinEdit.Properties.MaxValue;
            }
            set
            {
                _spinEdit.Properties.MaxValue = value;
            }
        }

        [Category("Specific Properties")]
        [DefaultValue(true)]
        public bool AllowDecimal
        {
            get
            {
                return _spinEdit.Properties.IsFloatValue;
            }
            set
            {
                _spinEdit.Properties.IsFloatValue = value;
            }
        }

        #region IBindable Members

        public event BindableValueChangedHandler ValueChanged;

        public object Value
        {
            set
            {
                // Only boxed decimal and int are recognised; a boxed double such as 2.5, a long or
                // null all fall through to 0.
                if (value is decimal)
                {
                    _spinEdit.Value = (decimal)value;
                }
                else if (value is int)
                {
                    // The int converts implicitly to decimal, so 7 becomes 7m.
                    _spinEdit.Value = (int)value;
                }
                else
                {
                    _spinEdit.Value = 0;
                }
            }
        }

        public void NotifyType(Type type)
        {
        }

        public void OnUnbind()
        {
            // The literal 0 is boxed as an int, so it takes the int branch and sets the editor to
            // 0m.
            Value = 0;
        }

        #endregion

        #region Construction

        public LantariaSpinBox()
        {
            InitializeComponent();
        }

        public LantariaSpinBox(IContainer container)
        {
            // Adding to the container makes it responsible for disposing this control.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Event methods

        private void OnSpinEditEditValueChanged(object sender, EventArgs e)
        {
            // With no subscribers, the change is dropped and no argument object is built.
            if (ValueChanged == null)
            {
                return;
            }

            if (AllowDecimal == false)
            {
                // The cast truncates toward zero, so an editor value of 3.7m would be sent as 3.
                ValueChanged(this, new BindableValueChangedArgs((int)_spinEdit.Value));
            }
            else
            {
                ValueChanged(this, new BindableValueChangedArgs(_spinEdit.Value));
            }
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            _spinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(_spinEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _spinEdit
            // 
            _spinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            _spinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            _spinEdit.Location = new System.Drawing.Point(0, 0);
            _spinEdit.Name = nameof(_spinEdit);
            _spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            _spinEdit.Size = new System.Drawing.Size(187, 20);
            _spinEdit.TabIndex = 0;
            _spinEdit.EditValueChanged += new System.EventHandler(OnSpinEditEditValueChanged);
            // 
            // LantariaSpinBox
            // 
            Controls.Add(_spinEdit);
            Name = nameof(LantariaSpinBox);
            Size = new System.Drawing.Size(187, 20);
            ((System.ComponentModel.ISupportInitialize)(_spinEdit.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Private attributes

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SpinEdit _spinEdit;

        #endregion
    }
}
