using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox
{
    #region generated code using declarations

    using System;
    using System.Linq;
    using System.ComponentModel;


    using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

    using BaseClass = DevExpress.XtraEditors.SpinEdit;
    #endregion

    /// <summary>
    ///<para>This class is a descendant of <c>DevExpress.XtraEditors.SpinEdit</c></para>
    ///<para>- it allows for binding of the edit box to a property</para>
    ///<para>- it notifies said property about changes that happened via the UI</para>
    ///<para>- it observes changes that are forwarded from the attached viewmodel</para>
    ///<para>- it provides all means of communication but does not contain any business logic</para>
    /// </summary>
    public class LantariaSpinBox : BaseClass, IBindingConsumer
    {
        #region Private members

        private readonly BindingBridge<decimal> m_bridge;
        private IContainer components;

        #endregion

        #region constructor...

        public LantariaSpinBox()
            : base()
        {
            InitializeComponent();

            // The adapter converts between the bound property's numeric type and decimal, so the
            // spin edit can bind to any built-in numeric property.
            m_bridge = new BindingBridge<decimal>() { Adapter = new DecimalBindingAdapter() };
            m_bridge.ValueChanged += OnValueChanged;
            // The range check runs while the value is changing, before the editor accepts it.
            Properties.EditValueChanging += OnPropertiesEditValueChanging;
        }




        /// <summary>
        /// Used when the control is placed on a component container. Adding it to the container
        /// ties its disposal to the container.
        /// </summary>
        public LantariaSpinBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            Properties.EditValueChanging += OnPropertiesEditValueChanging;
            m_bridge = new BindingBridge<decimal>() { Adapter = new DecimalBindingAdapter() };
            m_bridge.ValueChanged += OnValueChanged;
            Properties.EditValueChanging += OnPropertiesEditValueChanging;
        }

        #endregion ...constructor


        /// <summary>
        /// Name of the property to which this binding is attached
        /// The data in this property is read via name-based property access
        /// </summary>
        public string BindingPropertyName
        {
            get { return m_bridge.PropertyName; }
            set { m_bridge.PropertyName = value; }
        }

        /// <summary>
        /// The glue between the binding configuration (the consuming side, "view")
        /// and the binding itself
        /// Must not be null
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IBindingSource BindingSource
        {
            get { return m_bridge.Source; }
            set { m_bridge.Source = value; }
        }

        #region Event handlers

        /// <summary>
        /// Every accepted edit value goes to the bridge as the decimal Value.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            m_bridge.Value = Value;
        }

        private void OnPropertiesEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Equal limits, such as 0 and 0, mean no range here, and any value is accepted.
            if (Properties.MinValue == Properties.MaxValue)
                return;

            // Text that does not parse as a decimal is not checked; the range test applies only to
            // numbers. Example: with limits 0 to 100, 150 is refused and 100 is accepted.
            if (decimal.TryParse(e.NewValue?.ToString(), out decimal parsedValue))
            {
                if (parsedValue > Properties.MaxValue || parsedValue < Properties.MinValue)
                {
                    // Cancel and also restore NewValue, so the editor keeps showing the previous
                    // value.
                    e.Cancel = true;
                    e.NewValue = e.OldValue;
                }
            }
        }

        private void OnValueChanged(Common.Binding.BindingBridge<decimal> sender, EventArgs<decimal> args)
        {
            Value = args.Data;
        }

        #endregion Event handlers

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            Properties.EditValueChanging -= OnPropertiesEditValueChanging;
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Maps the bound numeric types to decimal and back. Integer types convert exactly. A
        /// double keeps about 15 significant digits. NaN, infinity, or magnitudes beyond the
        /// decimal range throw OverflowException.
        /// </summary>
        private class DecimalBindingAdapter : IBindingAdapter<decimal>
        {
            /// <summary>
            /// Converts the value from bound property to the internal control representation
            /// </summary>
            /// <param name="value">The value. Must not be null</param>
            /// <param name="property">The property.</param>
            /// <returns></returns>
            public decimal ConvertFromProperty(object value, IBindableProperty property)
            {
                if (value is byte)
                {
                    return (byte)value;
                }
                if (value is double)
                {
                    return (decimal)(double)value;
                }
                if (value is short)
                {
                    return (short)value;
                }
                if (value is int)
                {
                    return (int)value;
                }
                if (value is long)
                {
                    return (long)value;
                }
                if (value is sbyte)
                {
                    return (sbyte)value;
                }
                if (value is float)
                {
                    return (decimal)(float)value;
                }
                if (value is ushort)
                {
                    return (ushort)value;
                }
                if (value is uint)
                {
                    return (uint)value;
                }
                if (value is ulong)
                {
                    return (ulong)value;
                }
                // Any other type must be a boxed decimal. Otherwise this unboxing cast throws
                // InvalidCastException, and null throws NullReferenceException.
                return (decimal)value;
            }

            /// <summary>
            /// Converts the value from the internal control representation to the representation in the bound property
            /// </summary>
            /// <param name="value">The value.</param>
            /// <param name="property">The property.</param>
            /// <returns></returns>
            public object ConvertToProperty(decimal value, IBindableProperty property)
            {
                // The Decimal.To... conversions below truncate toward zero and throw
                // OverflowException when out of range. Example: 2.7 to int gives 2; 300 to byte
                // throws.
                System.Type type = property.Type;
                if (type == typeof(byte))
                {
                    return System.Decimal.ToByte(value);
                }
                if (type == typeof(double))
                {
                    return System.Decimal.ToDouble(value);
                }
                if (type == typeof(short))
                {
                    return System.Decimal.ToInt16(value);
                }
                if (type == typeof(int))
                {
                    return System.Decimal.ToInt32(value);
                }
                if (type == typeof(long))
                {
                    return System.Decimal.ToInt64(value);
                }
                if (type == typeof(sbyte))
                {
                    return System.Decimal.ToSByte(value);
                }
                if (type == typeof(float))
                {
                    return System.Decimal.ToSingle(value);
                }
                if (type == typeof(ushort))
                {
                    return System.Decimal.ToUInt16(value);
                }
                if (type == typeof(uint))
                {
                    return System.Decimal.ToUInt32(value);
                }
                if (type == typeof(ulong))
                {
                    return System.Decimal.ToUInt64(value);
                }
                //fallback, trust that it works
                return value;
            }
        }
    }
}
