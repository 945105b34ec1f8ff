/*
 * View model for file storage data selection settings; its Model arrives from the view's
 * dependency property. It lists six filter rule types to choose from. It also offers a command
 * that adds a StartsWith filter rule to the model's configuration filter inside one undo/redo
 * transaction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.Collections.Generic;
using Prism.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class FileStorageDataSelectionViewModel : LantariaViewModelWithDependencies<OfflineDataStorage>
    {
        public override OfflineDataStorage Model
        {
            get => GetValue<OfflineDataStorage>();
            set => SetValue(value);
        }

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public IEnumerable<FilterRuleType> AvailableFilterRuleTypes =>
            new List<FilterRuleType>
            {
                FilterRuleType.Collection,
                FilterRuleType.Equal,
                FilterRuleType.Contains,
                FilterRuleType.StartsWith,
                FilterRuleType.EndsWith,
                FilterRuleType.Size
            };

        public DelegateCommand CreateFilterRuleCommand { get; }

        public FileStorageDataSelectionViewModel()
        {
            CreateFilterRuleCommand = new DelegateCommand(CreateFilterRule);
        }

        private void CreateFilterRule()
        {
            // Only DataSelectionOptions instances are handled; a null or other options object
            // leaves the command without effect. Model must be set before the command runs.
            if(Model.DataSelectionOptions is DataSelectionOptions dataSelectionOptions)
            {
                // The transaction label is built from localized texts. The commit inside the using
                // block records the addition as one undoable step.
                using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, LogicalExpression.FilterRule)))
                {
                    dataSelectionOptions.ConfigurationFilter.AddNewFilterRule(FilterRuleType.StartsWith);
                    transaction.Commit();
                }
            }
        }
    }
}
