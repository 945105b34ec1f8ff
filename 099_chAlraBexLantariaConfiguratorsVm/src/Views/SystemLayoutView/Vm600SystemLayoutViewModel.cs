/*
 * Base view model for VM600 rack layouts that keeps the device tiles in step with the rack's card
 * slots. The constructor subscribes to each slot's PropertyChanged, adds a device for that slot,
 * and then selects the slot matching the project's selected node. Dispose removes the same
 * subscriptions. When a slot's Object changes, the device for that slot is replaced through the
 * dispatcher.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public abstract class Vm600SystemLayoutViewModel<T> : SystemLayoutViewModel where T : Vm600Rack
    {
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        public T Rack
        {
            get => GetValue<T>();
            set => SetValue(value);
        }

        protected Vm600SystemLayoutViewModel(T vm600Rack, SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService)
            : base(vm600Rack, systemLayoutViewModelCreatorParameters)
        {
            // Rack must be set before the loop, because the loop reads Rack.Cards.
            Rack = vm600Rack;
            _applicationEnvironmentService = applicationEnvironmentService;

            for (int i = 0; i < Rack.Cards.Count; i++)
            {
                var slot = Rack.Cards[i];
                slot.PropertyChanged += OnSlotPropertyChanged;
                InsertDevice(slot);
            }

            var projectService = PrismServiceProvider.Instance.GetService<IProjectService>();
            // When no project is open, the null-conditional passes null as the selected node.
            SetSelectedSlot(projectService.Project?.SelectedNode);
        }

        public override void Dispose()
        {
            // Unsubscribing keeps the rack's slots from holding references to this view model
            // after it is disposed.
            Rack.Cards.ForEach(s => s.PropertyChanged -= OnSlotPropertyChanged);
            base.Dispose();
        }

        private void OnSlotPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // ReplaceDevice always runs through DispatcherInvoke, whichever thread raised the
            // change, and only Object changes lead to a replacement. The sender must be a
            // Slot<Vm600Card>, or the cast throws.
            _applicationEnvironmentService.DispatcherInvoke(() =>
            {
                if (propertyChangedEventArgs.PropertyName == nameof(Slot<Vm600Card>.Object))
                {
                    var slot = (Slot<Vm600Card>)sender;
                    ReplaceDevice(slot);
                }
            });
        }
    }
}
