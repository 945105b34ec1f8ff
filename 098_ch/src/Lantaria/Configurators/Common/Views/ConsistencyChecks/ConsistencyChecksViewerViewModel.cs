/*
 * Runs configuration validation on the open project and shows the results as a list that can be
 * filtered by severity and search text. ExecuteConsistencyChecks assigns a new
 * ValidationResultCollection, and HandleAfterNewValueSet reacts to that assignment: it derives
 * ConsistencyChecksState and brings the bound list up to date through ResetCollection. The list is
 * a default collection view over _validationResults. Its filter reads the three Display flags and
 * SearchText, and changes to those properties refresh it. When the project closes, the results are
 * replaced by an empty collection through the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configurators.ClientBase.ConfigurationFocus;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.Focus;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Services;
using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace Lantaria.Configurators.Common.Views.ConsistencyChecks
{
    public class ConsistencyChecksViewerViewModel
        : LantariaViewModel
    {
        /// <summary>
        /// Backing list for the ValidationResults view. It holds one wrapper per validation result
        /// and is changed only inside ResetCollection, under _validationResultsLock.
        /// </summary>
        private readonly ObservableCollection<ValidationResultViewModel> _validationResults
            = new ObservableCollection<ValidationResultViewModel>();
        private readonly object _validationResultsLock = new object();

        /// <summary>
        /// Set for the whole of a run, so CanExecuteConsistencyChecks refuses a second run while
        /// one is still awaiting the validator.
        /// </summary>
        private bool _executingConsistencyChecks;

        private readonly IProjectService _projectService;

        private readonly IConfigurationFocusService _configurationFocusService;

        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        public ConsistencyChecksViewerViewModel()
        {
            // Registers the lock with WPF so the bound view and ResetCollection, which takes the
            // same lock, coordinate access to the collection.
            BindingOperations.EnableCollectionSynchronization(_validationResults, _validationResultsLock);

            _projectService = PrismServiceProvider.Instance.GetService<IProjectService>();
            _configurationFocusService = PrismServiceProvider.Instance.GetService<IConfigurationFocusService>();
            _applicationEnvironmentService
                = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();

            // The filter installed below is set on this default view, so it applies to every
            // binding that uses the collection's default view.
            ValidationResults = CollectionViewSource.GetDefaultView(_validationResults);

            ValidationResultCollection = new ValidationResultCollection();

            // ValidationResults is assigned before these setters because changing a Display flag
            // makes HandleAfterNewValueSet call ValidationResults.Refresh. Starting all three as
            // true lets every level through the filter.
            DisplayErrors = true;
            DisplayWarnings = true;
            DisplayInformation = true;

            ExecuteConsistencyChecksCommand = new AsyncDelegateCommand(
                ExecuteConsistencyChecks,
                CanExecuteConsistencyChecks);

            OpenCommand = new AsyncDelegateCommand<object>(Open);
            ShowErrorsCommand = new AsyncDelegateCommand<object>(ShowErrors);
            ShowWarningsCommand = new AsyncDelegateCommand<object>(ShowWarnings);
            ShowInformationCommand = new AsyncDelegateCommand<object>(ShowInformation);
            JumpToErrorCommand = new AsyncDelegateCommand<object>(JumpToError);

            // An item is hidden when the flag for its level is off; otherwise it must also match
            // SearchText. For example, a Warning is hidden while DisplayWarnings is false, and an
            // Information item passes when DisplayInformation is true and SearchText is null. Both
            // error levels depend on DisplayErrors.
            ValidationResults.Filter = o =>
            {
                var validationResultViewModel = (ValidationResultViewModel) o;
                switch (validationResultViewModel.ValidationResult.Level)
                {
                    case ValidationResultLevel.SavingError:
                        if (!DisplayErrors)
                        {
                            return false;
                        }

                        break;

                    case ValidationResultLevel.ActivationError:
                        if (!DisplayErrors)
                        {
                            return false;
                        }

                        break;

                    case ValidationResultLevel.Warning:
                        if (!DisplayWarnings)
                        {
                            return false;
                        }

                        break;

                    case ValidationResultLevel.Information:
                        if (!DisplayInformation)
                        {
                            return false;
                        }

                        break;
                    default:
                        // A level outside the four handled ones throws while the view is being
                        // filtered.
                        throw new ArgumentOutOfRangeException();
                }

                // A null SearchText shows everything. An empty string is not null, so it is still
                // passed to the item's own match.
                return SearchText == null || validationResultViewModel.SearchText(SearchText);
            };

            _projectService.ProjectStatusChanged += OnProtectProjectServiceProjectStatusChanged;
        }

        [NotNull]
        public AsyncDelegateCommand ExecuteConsistencyChecksCommand { get; }

        [NotNull]
        public AsyncDelegateCommand<object> ShowErrorsCommand { get; }

        [NotNull]
        public AsyncDelegateCommand<object> ShowWarningsCommand { get; }

        [NotNull]
        public AsyncDelegateCommand<object> ShowInformationCommand { get; }

        [NotNull]
        public AsyncDelegateCommand<object> JumpToErrorCommand { get; }

        [NotNull]
        public AsyncDelegateCommand<object> OpenCommand { get; }

        public ValidationResultCollection ValidationResultCollection
        {
            get => GetValue<ValidationResultCollection>();
            set => SetValue(value);
        }

        public ICollectionView ValidationResults { get; }

        /// <summary>
        /// This count and the two below scan ValidationResultCollection on every read rather than
        /// caching a value.
        /// </summary>
        [DependsOnProperty(nameof(ValidationResultCollection))]
        [UsedImplicitly]
        public int NumberOfInformation
            => ValidationResultCollection.Count(v => v.Level.Equals(ValidationResultLevel.Information));

        [DependsOnProperty(nameof(ValidationResultCollection))]
        [UsedImplicitly]
        public int NumberOfWarnings
            => ValidationResultCollection.Count(v => v.Level.Equals(ValidationResultLevel.Warning));

        /// <summary>
        /// Counts SavingError and ActivationError together, the same grouping the filter uses for
        /// DisplayErrors.
        /// </summary>
        [DependsOnProperty(nameof(ValidationResultCollection))]
        [UsedImplicitly]
        public int NumberOfErrors
            => ValidationResultCollection.Count(
                v => v.Level.Equals(ValidationResultLevel.ActivationError) || v.Level.Equals(ValidationResultLevel.SavingError));

        public string SearchText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public bool Opened
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool Searching
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool DisplayErrors
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool DisplayWarnings
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool DisplayInformation
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public ConsistencyChecksState ConsistencyChecksState
        {
            get => GetValue<ConsistencyChecksState>();
            set => SetValue(value);
        }

        public double OpenHeight
        {
            get => GetValue<double>();
            set => SetValue(value);
        }

        /// <summary>
        /// False while no project is loaded or while a run is in progress.
        /// </summary>
        public bool CanExecuteConsistencyChecks()
        {
            // We always want to execute the rules, as the configuration
            // may have changed from the outside
            return _projectService.Project != null && !_executingConsistencyChecks;
        }

        public async Task ExecuteConsistencyChecks()
        {
            try
            {
                // The finally block clears this flag on every exit, including the early return and
                // a failing validation.
                _executingConsistencyChecks = true;

                if (_projectService.Project == null)
                {
                    // With no project, an empty collection is assigned, which still sets the state
                    // to Good and empties the list.
                    ValidationResultCollection = new ValidationResultCollection();
                    return;
                }

                // AsynchronousValidation reads _projectService.Project only when the task runs,
                // after the null check above. The assignment triggers the state and list update.
                ValidationResultCollection = await MonitoredTask<ValidationResultCollection>.ExecuteTask(
                    AsynchronousValidation,
                    nameof(ConfigurationValidator));
            }
            finally
            {
                _executingConsistencyChecks = false;
            }
        }

        public async Task Open(object state)
        {
            // The argument is cast to bool, so null or any non-bool argument throws.
            Opened = (bool) state;
        }

        public async Task ShowErrors(object state)
        {
            DisplayErrors = (bool) state;
            // The DisplayErrors setter already refreshes the view. ResetCollection also re-syncs
            // the wrappers with ValidationResultCollection.
            ResetCollection();
        }

        public async Task ShowWarnings(object state)
        {
            DisplayWarnings = (bool) state;
            ResetCollection();
        }

        public async Task ShowInformation(object state)
        {
            DisplayInformation = (bool) state;
            ResetCollection();
        }

        public async Task JumpToError(object state)
        {
            // Arguments other than a result wrapper are ignored.
            if (state is ValidationResultViewModel validationResultViewModel)
            {
                // The result's value source supplies the node and the full property name that the
                // focus target needs.
                var context = validationResultViewModel.ValidationResult.ValueSource;
                _configurationFocusService.FocusTarget(
                    new ConfigurationFocusTarget(context.Node, context.FullPropertyName));
            }
        }

        private void OnProtectProjectServiceProjectStatusChanged(
            IProjectService sender,
            ProjectStatusChangedEventArgs args)
        {
            // Every status other than Closed is ignored.
            if (args.Status != ProjectStatus.Closed)
            {
                return;
            }

            // The clearing assignment goes through DispatcherInvoke, so the state change and
            // ResetCollection it triggers run via the dispatcher.
            _applicationEnvironmentService.DispatcherInvoke(() =>
            {
                ValidationResultCollection = new ValidationResultCollection();
            });
        }

        private void ResetCollection()
        {
            // Updates the list by difference rather than rebuilding it, so wrappers for results
            // that remain keep their instances. For example, a list holding A and B with a new
            // collection of B and C removes A, adds a wrapper for C and leaves B untouched. Both
            // lookups compare every pair, so the cost grows with the product of the two sizes.
            lock (_validationResultsLock)
            {
                // Get the objects in the observable collection that are no
                // longer present in the new collection
                var oldObjects = _validationResults
                    .Where(s => !ValidationResultCollection.Contains(s.ValidationResult))
                    .ToArray();

                // Get the new objects that are not already present
                var newObjects = ValidationResultCollection
                    .Where(s => !_validationResults.Any(o => o.ValidationResult.Equals(s)))
                    .ToArray();

                // Remove the oldObjects from the observable collection
                foreach (var oldObject in oldObjects)
                {
                    _validationResults.Remove(oldObject);
                }

                foreach (var newObject in newObjects)
                {
                    // Each new wrapper is created with this view model as its second argument.
                    _validationResults.Add(new ValidationResultViewModel(newObject, this));
                }
            }
        }

        protected override void HandleAfterNewValueSet<T>(
            string propertyName,
            T previousValue,
            T newValue) 
        {
            // The base handler runs first, then this method reacts by property name.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                case nameof(ValidationResultCollection):
                    // Errors take priority over warnings, and Information never affects the state.
                    // For example, 0 errors, 2 warnings and 5 information items give Warning,
                    // while information items alone give Good.
                    if (NumberOfErrors > 0)
                    {
                        ConsistencyChecksState = ConsistencyChecksState.Error;
                    }
                    else if (NumberOfWarnings > 0)
                    {
                        ConsistencyChecksState = ConsistencyChecksState.Warning;
                    }
                    else
                    {
                        ConsistencyChecksState = ConsistencyChecksState.Good;
                    }

                    // Runs after the state is set, so the wrappers follow the newly assigned
                    // collection.
                    ResetCollection();
                    break;

                case nameof(SearchText):
                    // Searching is true for any non-empty text. Refresh reapplies the filter with
                    // the new SearchText.
                    Searching = !string.IsNullOrEmpty(newValue?.ToString());
                    ValidationResults.Refresh();
                    break;

                case nameof(DisplayErrors):
                case nameof(DisplayWarnings):
                case nameof(DisplayInformation):
                    // A flag change only re-filters the existing wrappers and does not rebuild
                    // them.
                    ValidationResults.Refresh();
                    break;
            }
        }

        // ReSharper disable once PureAttributeOnMethodMisuse
        private ValidationResultCollection AsynchronousValidation()
            => ConfigurationValidator.Instance.Validate(_projectService.Project.Configuration);
    }
}
