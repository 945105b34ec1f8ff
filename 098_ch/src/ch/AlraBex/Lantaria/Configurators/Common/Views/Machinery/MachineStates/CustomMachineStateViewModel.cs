/*
 * Wraps one custom machine state for editing. It offers three filter rule types and a command that
 * adds a new filter rule to the state's configuration filter inside an undo/redo transaction.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.MachineStates
{
    public class CustomMachineStateViewModel : LantariaViewModel
    {
        #region Properties

        public CustomMachineState CustomMachineState
        {
            get => GetValue<CustomMachineState>();
            set => SetValue(value);
        }

        public IEnumerable<FilterRuleType> AvailableFilterRuleTypes
        {
            get
            {
                // A new list is built on every read, so callers never share or modify one
                // instance.
                return new List<FilterRuleType>()
                {
                    FilterRuleType.MachineStateActive,
                    FilterRuleType.ChannelProtectionState,
                    FilterRuleType.State
                };
            }
        }

        public DelegateCommand CreateFilterRuleCommand { get; }
        #endregion

        #region Construct

        public CustomMachineStateViewModel(CustomMachineState customMachineState)
        {
            CustomMachineState = customMachineState;

            CreateFilterRuleCommand = new DelegateCommand(CreateFilterRule);
        }

        #endregion

        #region Private Methods

        private void CreateFilterRule()
        {
            // The transaction label is the localized AddItem format filled with the filter-rule
            // name. Commit runs only if AddNewFilterRule returns without throwing.
            using (var transaction =
                   UndoRedoManager.Instance.StartTransaction($"{string.Format(Configurator.AddItem, LogicalExpression.FilterRule)}"))
            {
                // The new rule always starts as MachineStateActive, whichever offered type the
                // user wants.
                CustomMachineState.ConfigurationFilter.AddNewFilterRule(FilterRuleType.MachineStateActive);

                transaction.Commit();
            }
        }

        #endregion
    }
}
