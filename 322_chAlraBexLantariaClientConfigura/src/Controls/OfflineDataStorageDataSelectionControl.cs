using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.Data.Filtering;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
    /// <summary>
    /// Represents window with possibility to create archive export settings.
    /// </summary>
    public class OfflineDataStorageDataSelectionControl : DataSelectionControl, IBindingConsumer
    {
        #region Fields

        /// <summary>
        /// Bridge between this control and the bound OldDataSelectionOptions property.
        /// </summary>
        readonly BindingBridge<OldDataSelectionOptions> m_bridge;

        #endregion

        #region Properties
        /// <summary>
        /// Name of property on underlying object that we will bind to.
        /// With the name specified, target object got from <see cref="BindingSource"/> is checked whether it
        /// has a property of that name and whether this control can bind to this type of property.
        /// </summary>
        public string BindingPropertyName
        {
            get { return m_bridge.PropertyName; }
            set { m_bridge.PropertyName = value; }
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
            get { return m_bridge.Source; }
            set { m_bridge.Source = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineDataStorageDataSelectionControl"/> .
        /// </summary>
        public OfflineDataStorageDataSelectionControl()
        {
            // Unlike the other offline controls there is no working copy; changes go straight into
            // the bound value.
            PropertyChanged += OnPropertyChanged;
            m_bridge = new BindingBridge<OldDataSelectionOptions>();
            m_bridge.ValueChanged += OnBridgeValueChanged;
        }
        #endregion
        #region Methods from Base Classes

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_bridge.ValueChanged -= OnBridgeValueChanged;
            PropertyChanged -= OnPropertyChanged;

            base.Dispose(disposing);
        }

        #endregion
        #region Methods

        /// <summary>
        /// The bound object itself is handed to the base control to fill the view.
        /// </summary>
        private void OnBridgeValueChanged(BindingBridge<OldDataSelectionOptions> sender, EventArgs<OldDataSelectionOptions> args)
        {
            OldDataSelectionOptions model = args.Data;

            PopulateUserControlFromDataSelectionOptions(model);
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Writes only the changed property into the bound options; every property the base control
        /// reports must be listed here, or the default branch throws.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OldDataSelectionOptions model = m_bridge.Value;
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(VariablesSelected): model.VariablesSelected = VariablesSelected == System.Windows.Forms.CheckState.Checked; break;
                case nameof(SpectraSelected): model.SpectraSelected = SpectraSelected == System.Windows.Forms.CheckState.Checked; break;
                case nameof(OrbitsSelected): model.OrbitsSelected = OrbitsSelected == System.Windows.Forms.CheckState.Checked; break;
                case nameof(WaveformsSelected): model.WaveformsSelected = WaveformsSelected == System.Windows.Forms.CheckState.Checked; break;
                case nameof(AlarmsAndEventsSelected): model.AlarmsAndEventsSelected = AlarmsAndEventsSelected == System.Windows.Forms.CheckState.Checked; break;
                case nameof(OnlySelectedDataEntities): model.OnlySelectedDataEntities = OnlySelectedDataEntities; break;
                // A new list is made so the bound options do not share the control's collection.
                case nameof(SelectedDataEntities): model.SelectedDataEntities = new List<IDataEntity>(SelectedDataEntities); break;
                case nameof(SelectedConfigurationView): model.SelectedConfigurationView = SelectedConfigurationView; break;
                case nameof(NodeSelectionControl.FilterText): model.FilterText = NodeSelectionControl.FilterText; break;
                case nameof(NodeSelectionControl.ShowSelectedOnly): model.ShowSelectedOnly = NodeSelectionControl.ShowSelectedOnly; break;
                default: throw new NotSupportedException("Property '" + propertyChangedEventArgs.PropertyName + "' is not supported.");
            }
            // Marks the configuration as changed only after a supported property has been written.
            Helper.HasChanges = true;
        }
        #endregion
    }
}
