using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton
{
    #region generated code using declarations

    using System;
    using System.Linq;
    using System.ComponentModel;


    using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

    #endregion

    using BaseClass = DevExpress.XtraEditors.CheckEdit;
    /// <summary>
    ///<para>This class is a descendant of <c>DevExpress.XtraEditors.CheckEdit</c></para>
    ///<para>- it allows for binding of the radio button to a property</para>
    ///<para>- it notifies said property about changes that happened via the UI</para>
    ///<para>- it observes changes that are forwarded from the attached viewmodel</para>
    ///<para>- it provides all means of communication but does not contain any business logic</para>
    /// </summary>
    public class LantariaRadioButton : BaseClass, IBindingConsumer
    {
        #region Private members

        /// <summary>
        /// Several buttons can bind to the same property. Each compares the bound value with its
        /// own m_radioButtonValue.
        /// </summary>
        private readonly BindingBridge<object> m_bindingBridge;

        private object m_radioButtonValue;

        private IContainer components;

        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        #endregion

        #region constructor...

        public LantariaRadioButton()
            : base()
        {
            InitializeComponent();
            m_bindingBridge = new BindingBridge<object>();

            m_bindingBridge.ValueChanged += OnValueChanged;

        }

        #endregion ...constructor



        /// <summary>
        /// Name of the property to which this binding is attached
        /// The data in this property is read via name-based property access
        /// </summary>
        public string BindingPropertyName
        {
            get { return m_bindingBridge.PropertyName; }
            set { m_bindingBridge.PropertyName = value; }
        }

        /// <summary>
        /// The glue between the binding configuration (the consuming side, "view")
        /// and the binding itself
        /// Must not be null
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IBindingSource BindingSource
        {
            get { return m_bindingBridge.Source; }
            set { m_bindingBridge.Source = value; }
        }


        /// <summary>
        /// Sets the value that is written to the bound property when this radio button gets checked.
        /// </summary>
        public void Initialize(object value)
        {
            // Until this is called, the value is null, so checking the button writes null to the
            // property.
            m_radioButtonValue = value;
        }

        #region Event Handlers
        /// <summary>
        /// Attached to the CheckedChanged event in InitializeComponent
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs args)
        {
            OnPropertiesChanged();

            // Only a checked button writes. Unchecking writes nothing, so the property holds the
            // value of the last checked button.
            if (Checked)
                m_bindingBridge.Value = m_radioButtonValue;
        }

        private void OnValueChanged(BindingBridge<object> sender, EventArgs<object> args)
        {
            // Equals uses the runtime types, so a boxed int 1 does not equal a boxed long 1 or an
            // enum member. Setting Checked to true here raises CheckedChanged, which writes the
            // same value back.
            Checked = object.Equals(args.Data, m_radioButtonValue);
            // Set on every update from the bridge, including when this button ends up unchecked.
            Helper.HasChanges = true;
        }
        #endregion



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
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // LantariaRadioButton
            // 
            this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.Size = new System.Drawing.Size(75, 19);
            this.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
