/*
 * Dialog view model for choosing the input of a single channel, edited in a
 * SingleChannelProperties model. The selected tab and the model's InputChannelMode mirror each
 * other: setting SelectedTabIndex writes the mode, and a reported InputChannelMode change moves
 * the tab back through UpdateSelectedTabIndex. Every model property change revalidates and
 * re-queries the OK command, which is enabled only while Error is null or empty and, when run,
 * sets DialogResult to true.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.ChainSelector
{
    public class SingleChannelSelectorViewModel : LantariaViewModelWithDependencies<SingleChannelProperties>, ICustomDialogViewModel
    {
        /// <summary>
        /// Tab 0 maps to OwnInputChannel and tab 1 to ReferencedInputChannel in both
        /// SetInputChannelMode and UpdateSelectedTabIndex; the two switches must stay in step.
        /// </summary>
        private const int TAB_INDEX_SENSOR_CHAIN = 0;
        private const int TAB_INDEX_EXISTING_INPUT = 1;

        #region Properties

        [SingleChannelValidationAttribute]
        public override SingleChannelProperties Model
        {
            get => GetValue<SingleChannelProperties>();
            set => SetValue(value);
        }

        public IDevice Device
        {
            get => GetValue<IDevice>();
            set => SetValue(value);
        }

        public ISlot TargetSlot
        {
            get => GetValue<ISlot>();
            set => SetValue(value);
        }

        public int SelectedTabIndex
        {
            get => GetValue<int>();
            // The index is stored first and then mapped to the model's InputChannelMode; an index
            // other than 0 or 1 throws ArgumentOutOfRangeException from the mapping.
            set
            {
                SetValue(value);
                SetInputChannelMode(value);
            }
        }

        public SensorFamily SensorFamilyFilter
        {
            get => GetValue<SensorFamily>();
            set => SetValue(value);
        }

        public SignalCoupling Coupling
        {
            get => GetValue<SignalCoupling>();
            set => SetValue(value);
        }

        public IEnumerable<SensorOutputType> SensorOutputTypesFilter
        {
            get => GetValue<IEnumerable<SensorOutputType>>();
            set => SetValue(value);
        }

        public bool? DialogResult
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public DelegateCommand OkCommand { get; }

        #endregion

        #region Constructors

        public SingleChannelSelectorViewModel()
        {
            // The enabled state is refreshed by the RaiseCanExecuteChanged call in
            // OnModelPropertyChanged.
            this.OkCommand = new DelegateCommand(this.HandleOk, this.CanHandleCommand);
        }

        #endregion

        #region Overridden methods

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // nameof yields just "InputChannelMode", so any property of that name reported here
            // moves the tab to match the model's mode.
            if (propertyName == nameof(this.Model.InputChannelMode))
            {
                this.UpdateSelectedTabIndex();
            }
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);

            // Validation runs before the re-query so that CanHandleCommand reads Error after the
            // change has been validated.
            this.ValidateProperties();
            this.OkCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private methods

        private void UpdateSelectedTabIndex()
        {
            if (this.Model != null)
            {
                // A mode outside the two known values throws ArgumentOutOfRangeException rather
                // than picking a tab.
                switch (this.Model.InputChannelMode)
                {
                    case InputChannelMode.OwnInputChannel:
                        this.SelectedTabIndex = TAB_INDEX_SENSOR_CHAIN;
                        break;

                    case InputChannelMode.ReferencedInputChannel:
                        this.SelectedTabIndex = TAB_INDEX_EXISTING_INPUT;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                this.SelectedTabIndex = TAB_INDEX_SENSOR_CHAIN;
            }
        }

        #endregion

        #region Event handling methods

        private void HandleOk()
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Null or empty Error enables OK; any error text disables it.
        /// </summary>
        private bool CanHandleCommand()
        {
            return string.IsNullOrEmpty(this.Error);
        }

        private void SetInputChannelMode(int selectedTabIndex)
        {
            switch (selectedTabIndex)
            {
                case TAB_INDEX_SENSOR_CHAIN:
                    this.Model.InputChannelMode = InputChannelMode.OwnInputChannel;
                    break;

                case TAB_INDEX_EXISTING_INPUT:
                    this.Model.InputChannelMode = InputChannelMode.ReferencedInputChannel;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
