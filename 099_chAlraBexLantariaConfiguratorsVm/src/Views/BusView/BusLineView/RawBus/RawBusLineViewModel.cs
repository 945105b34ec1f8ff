/*
 * Row model for one raw bus line in a grid. It holds the chosen connection, the connections it may
 * switch to, and per-slot cells keyed by slot number. A parent view model fills the choices
 * through SetAvailableConnections and registers a callback through SetConnectionChangeHandler.
 * Later changes to SelectedConnectionUsage then reach that callback as an (old, new) pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.RawBus
{
    public class RawBusLineEntry : LantariaViewModel
    {
        private Action<ConnectionUsage, ConnectionUsage> _connectionChangeHandler;
        private bool _isUpdating;

        public ConnectionUsage SelectedConnectionUsage
        {
            get => GetValue<ConnectionUsage>();
            set => SetValue(value);
        }

        public IEnumerable<ConnectionUsage> AvailableConnectionUsages
        {
            get => GetValue<IEnumerable<ConnectionUsage>>();
            private set => SetValue(value);
        }

        public Dictionary<int, RawBusLineSlotEntry> SlotInfo { get; set; }

        public bool CanBeRoutedToOcBus { get; set; }

        public void SetAvailableConnections(IEnumerable<ConnectionUsage> newAvailableConnections)
        {
            AvailableConnectionUsages = newAvailableConnections.OrderBy(c => c.GetUsedLines().First().LineNumber)
                .ToArray();
        }

        public void SetConnectionChangeHandler(Action<ConnectionUsage, ConnectionUsage> connectionChangeHandler)
        {
            _connectionChangeHandler = connectionChangeHandler;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // The first assignment, from null, only initialises the row and is not reported.
            if (propertyName != nameof(SelectedConnectionUsage) || previousValue == null)
            {
                return;
            }

            if (_isUpdating || _connectionChangeHandler == null)
            {
                return;
            }

            // The flag stops a change made while the handler runs from calling the handler again.
            _isUpdating = true;
            _connectionChangeHandler((ConnectionUsage)(object)previousValue, (ConnectionUsage)(object)newValue);
            _isUpdating = false;
        }
    }

    public class RawBusLineSlotEntry
    {
        public string FunctionName { get; set; }

        public bool IsActivated { get; set; }
    }
}
