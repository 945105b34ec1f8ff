/*
 * Keeps a list of filter-rule view models in step with the rule collection of the bound
 * ConfigurationFilter, and offers commands to add and remove rules. Setting ConfigurationFilter
 * moves the collection and item-property subscriptions from the old filter to the new one and
 * rebuilds the list. The commands only change the model, inside undo/redo transactions. The list
 * then follows through OnCollectionChanged, which adds or removes view models for each event. When
 * a rule's FilterSettings change, its view model is replaced by a fresh one from that rule type's
 * factory, keeping its color.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Collections.EventArgs;
using ch.AlraBex.Lantaria.Colors;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl
{
    public class ConfigurationFilterControlViewModel : LantariaViewModel
    {
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        public ConfigurationFilterControlViewModel()
        {
            AddFilterRuleCommand = new DelegateCommand(AddFilterRule);
            RemoveFilterRuleCommand = new AsyncDelegateCommand<FilterRuleViewModel.FilterRuleViewModel>(RemoveFilterRule);
            FilterRulesViewModels = new LantariaObservableCollection<FilterRuleViewModel.FilterRuleViewModel>();

            // Resolved once from the Prism-backed provider; it is used only to run removals from
            // the view model list through the dispatcher.
            _applicationEnvironmentService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IApplicationEnvironmentService>();
        }

        public ConfigurationFilter ConfigurationFilter
        {
            get => GetValue<ConfigurationFilter>();
            set => SetValue(value);
        }

        public IEnumerable<FilterRuleType> FilterRuleTypes
        {
            get => GetValue<IEnumerable<FilterRuleType>>();
            set => SetValue(value);
        }

        public LantariaObservableCollection<FilterRuleViewModel.FilterRuleViewModel> FilterRulesViewModels
        {
            get => GetValue<LantariaObservableCollection<FilterRuleViewModel.FilterRuleViewModel>>();
            set => SetValue(value);
        }

        public DelegateCommand AddFilterRuleCommand { get; }

        public AsyncDelegateCommand<FilterRuleViewModel.FilterRuleViewModel> RemoveFilterRuleCommand { get; }

        public DelegateCommand CreateFilterRuleCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // The old filter's handlers are detached and its view models dropped before the new
            // filter is wired up. Events from a replaced filter then no longer touch the list, and
            // the list holds only the new filter's rules.
            if (propertyName == nameof(ConfigurationFilter))
            {
                if (previousValue is ConfigurationFilter prevFilter)
                {
                    prevFilter.FilterRules.CollectionChanged -= OnCollectionChanged;
                    prevFilter.FilterRules.ItemPropertyChanged -= OnFilterRuleFilterSettingsChanged;
                    RemoveFilterRuleViewModels(prevFilter.FilterRules);
                }

                if (newValue is ConfigurationFilter newFilter)
                {
                    newFilter.FilterRules.CollectionChanged += OnCollectionChanged;
                    newFilter.FilterRules.ItemPropertyChanged += OnFilterRuleFilterSettingsChanged;
                    AddFilterRuleViewModels(newFilter.FilterRules);
                }
            }
        }

        /// <summary>
        /// Removes only the model rule, inside an undo/redo transaction; the matching view model
        /// leaves the list through the Remove event handled by OnCollectionChanged.
        /// </summary>
        private async Task RemoveFilterRule(FilterRuleViewModel.FilterRuleViewModel filterRuleViewModel)
        {
            using (var tran = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.SystemTree_RemoveItem, LogicalExpression.FilterRule)))
            {
                await MonitoredTask.ExecuteTask(() => { ConfigurationFilter.FilterRules.Remove(filterRuleViewModel.FilterRule); }, "[RemoveProcessRecipeProcessNodeViewModel]");
                tran.Commit();
            }
        }

        private void AddFilterRuleViewModels(IEnumerable<ConfigurationFilterRule> filterRules)
        {
            // Asks for one new color per added rule and passes in the colors already used by
            // existing view models.
            var newColors = ColorHelper.GenerateNewColors(filterRules.Count(), FilterRulesViewModels.Select(vm => vm.FilterRuleColor).ToList());

            // counter indexes newColors in step with the enumeration. With three new rules, the
            // first gets newColors[0], the second [1] and the third [2]. The factory is chosen by
            // each rule's FilterRuleType.
            var counter = 0;
            filterRules.ForEach(rule => { FilterRulesViewModels.Add(FilterRuleViewModelFactoryFactory.Instance.GetFactory(rule.FilterRuleType).CreateFilterRuleViewModel(rule, newColors.ElementAt(counter))); counter++; });

            RemoveFilterRuleCommand.RaiseCanExecuteChanged();
        }

        private void RemoveFilterRuleViewModels(IEnumerable<ConfigurationFilterRule> filterRules)
        {
            // Each rule's view model is found by rule equality and removed through the dispatcher;
            // First throws if a rule has no view model in the list.
            filterRules.ForEach(rule => _applicationEnvironmentService.DispatcherInvoke(() => FilterRulesViewModels.Remove(FilterRulesViewModels.First(x => x.FilterRule.Equals(rule)))));

            RemoveFilterRuleCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Adds a rule of the first entry in FilterRuleTypes, so that property must be set and
        /// non-empty; the view model arrives through the Add event, not here.
        /// </summary>
        private void AddFilterRule()
        {
            using (var tran = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, LogicalExpression.FilterRule)))
            {
                ConfigurationFilter.AddNewFilterRule(FilterRuleTypes.First());
                tran.Commit();
            }
        }

        private void OnFilterRuleFilterSettingsChanged(object sender, ItemPropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurationFilterRule.FilterSettings))
            {
                var item = e.Item;

                if (item is ConfigurationFilterRule filterRule)
                {
                    var filterRuleViewModel = FilterRulesViewModels.FirstOrDefault(x => x.FilterRule.Equals(filterRule));
                    var index = FilterRulesViewModels.IndexOf(filterRuleViewModel);
                    // The color argument is evaluated while the old view model is still in the
                    // list, so the replacement keeps the color found by the rule's number. A new
                    // view model is built rather than updated because each one reads the
                    // comparison operators from FilterSettings only once, in its constructor.
                    FilterRulesViewModels[index] = FilterRuleViewModelFactoryFactory.Instance.GetFactory(filterRule.FilterRuleType).CreateFilterRuleViewModel(filterRule, GetFilterRuleColor(filterRule.RuleNumber));
                }
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddFilterRuleViewModels(e.NewItems.Cast<ConfigurationFilterRule>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveFilterRuleViewModels(e.OldItems.Cast<ConfigurationFilterRule>());
                    break;
                // Reset clears the whole list; Replace and Move leave it unchanged.
                case NotifyCollectionChangedAction.Reset:
                    FilterRulesViewModels.Clear();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the color of the first view model whose rule has this number, or the default
        /// Color if none matches.
        /// </summary>
        public Color GetFilterRuleColor(int filterRuleNumber)
        {
            return FilterRulesViewModels.Where(vm => vm.FilterRule.RuleNumber.Equals(filterRuleNumber)).Select(vm => vm.FilterRuleColor).FirstOrDefault();
        }
    }
}
