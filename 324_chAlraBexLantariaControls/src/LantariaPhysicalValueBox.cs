#region Using Directives

// Framework
using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria;

#endregion

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Composite control consisting of a text box and a label containing a physical unit.
    /// </summary>
    /// <remarks>
    /// The <see cref="Value"/> takes a <see cref="PhysicalValue"/>
    /// </remarks>
    public class LantariaPhysicalValueBox : Winform.Controls.LantariaPhysicalValueBox, IBindable
    {
        #region IBindable implementation

        /// <summary>
        /// The interface event is routed to the private BindingValueChanged so binding subscribers
        /// are kept apart from the base class's own change notification; NotifyValueChanged raises
        /// it.
        /// </summary>
        event BindableValueChangedHandler IBindable.ValueChanged
        {
            add
            {
                BindingValueChanged += value;
            }
            remove
            {
                BindingValueChanged -= value;
            }
        }

        object IBindable.Value
        {
            set
            {
                // A non-null value that is not a PhysicalValue makes this cast throw
                // InvalidCastException, while null passes through as a null reference.
                Value = (PhysicalValue)value;
            }
        }

        void IBindable.NotifyType(Type type)
        {
            // PhysicalValue and any subclass are accepted; any other bound type throws, so an
            // unsuitable binding fails when it is set up.
            if (!typeof(PhysicalValue).IsAssignableFrom(type))
            {
                throw new NotSupportedException("This type is not supported by LantariaPhysicalValueBox.");
            }
        }

        /// <summary>
        /// Unbinding leaves the displayed value as it is.
        /// </summary>
        void IBindable.OnUnbind()
        {
        }

        private event BindableValueChangedHandler BindingValueChanged;

        #endregion
        #region Construction/Destruction

        /// <summary>
        /// Default constructor
        /// </summary>
        public LantariaPhysicalValueBox()
        {
            InitializeComponent();

            UseDefaultLookAndFeel = false;
        }

        #endregion

        /// <summary>
        /// Notifies subscribers that the value has changed.
        /// </summary>
        protected override void NotifyValueChanged()
        {
            // The base notification runs first, and only then do binding subscribers receive the
            // current Value.
            base.NotifyValueChanged();

            if (BindingValueChanged != null)
            {
                BindingValueChanged(this,
                    new BindableValueChangedArgs(Value));
            }
        }

        #region Overrides

        /// <summary>
        /// Releases the components of the control.
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaPhysicalValueBox));
            SuspendLayout();
            // 
            // LantariaPhysicalValueBox
            // 
            Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            Name = "LantariaPhysicalValueBox";
            Size = new System.Drawing.Size(424, 18);
            ResumeLayout(false);
        }

        #endregion

        #region Private attributes

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
