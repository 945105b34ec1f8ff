using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
    /// <summary>
    /// Represents <see cref="DataFlaggingControl"/> which is intended for offline archive usage. 
    /// </summary>
    public class OfflineDataStorageDataFlaggingControl : DataFlaggingControl, IBindingConsumer
    {
        #region Fields

        /// <summary>
        /// Bridge between this control and the bound OldDataFlaggingOptions property.
        /// </summary>
        private readonly BindingBridge<OldDataFlaggingOptions> _bridge;

        #endregion

        #region Properties
        /// <summary>
        /// Name of property on underlying object that we will bind to.
        /// With the name specified, target object got from <see cref="BindingSource"/> is checked whether it
        /// has a property of that name and whether this control can bind to this type of property.
        /// </summary>
        public string BindingPropertyName
        {
            get { return _bridge.PropertyName; }
            set { _bridge.PropertyName = value; }
        }
        
        /// <summary>
        /// Gets or sets <see cref="IBindingSource"/> which serves as source of data for this control.
        /// </summary>
        /// <remarks>
        ///	<see cref="IBindingSource"/> is also responsible for creating <see cref="DataObjectWrapper"/>, that 
        ///	handles synchronisation between user controls on same object.
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBindingSource BindingSource
        {
            get { return _bridge.Source; }
            set { _bridge.Source = value; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="OfflineDataStorageDataFlaggingControl"/>
        /// </summary>
        public OfflineDataStorageDataFlaggingControl()
        {
            // Working copy edited by the base control; the bound object is updated by copying into
            // it, not by replacing the reference.
            DataFlaggingOptions = new OldDataFlaggingOptions();
            PropertyChanged += OnPropertyChanged;
            _bridge = new BindingBridge<OldDataFlaggingOptions>();
            _bridge.ValueChanged += OnBridgeValueChanged;
        }
        #endregion

        #region Methods from Base Classes
        
        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _bridge.ValueChanged -= OnBridgeValueChanged;
            PropertyChanged -= OnPropertyChanged;

            base.Dispose(disposing);
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// A new bound value is copied into the working options before the view is refreshed and
        /// validated.
        /// </summary>
        private void OnBridgeValueChanged(BindingBridge<OldDataFlaggingOptions> sender, EventArgs<OldDataFlaggingOptions> args)
        {
            DataFlaggingOptions.CopyFrom(args.Data);

            PopulateUserControlFromModel();
            OnValidated();
        }
        
        #endregion

        #region EventHandlers

        /// <summary>
        /// Order matters: validate, take the view into the working model, copy that into the bound
        /// value, then mark the configuration as changed.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnValidated();
            PopulateModelFromUserControl();
            _bridge.Value.CopyFrom(DataFlaggingOptions);

            Helper.HasChanges = true;
        }

        #endregion
    }
}
