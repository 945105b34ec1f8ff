/*
 * Provides a base for readers that poll a set of entity controllers at a shared data rate. Derived
 * classes supply the controllers and their own ComputeNewDataRate. After
 * InitializeEntityControllerEvents runs, any change in a controller's usage or required update
 * rate recomputes the data rate. Usage changes also refresh IsUsed, which is true while at least
 * one controller is in use. The scheduler reads UpdateTime and is told through
 * NextUpdateTimeChanged when a shorter rate moves UpdateTime earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public abstract class Reader<TEntityController> : IXnpReader<TEntityController>
        where TEntityController : IEntityController
    {
        private readonly TimeSpan _minDataRate = TimeSpan.FromSeconds(1);
        protected readonly object AvailableEntityControllersLock = new object();
        protected const string DATE_TIME_FORMAT = "yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff";

        private bool _isUsed;

        private TimeSpan _currentDataRate;

        protected Reader(TimeSpan dataRate)
        {
            // No handler can be subscribed yet, so this assignment only clamps and stores the rate
            // and never shifts UpdateTime.
            DataRate = dataRate;
            UpdateTime = DateTime.MinValue;
            IsUsed = false;
        }

        public abstract IEnumerable<TEntityController> AvailableEntityControllers { get; }

        public abstract string Name { get; }
        public abstract XnpReaderType ReaderType { get; }

        public event Action<IXnpReader<TEntityController>, bool> IsUsedChanged;

        public event Action<IXnpReader<TEntityController>> NextUpdateTimeChanged;

        public TimeSpan DataRate
        {
            get
            {
                // Reads back at most one second: a stored 5 s gives 1 s, while a stored 200 ms is
                // returned as is.
                return _currentDataRate > _minDataRate
                           ? _minDataRate
                           : _currentDataRate;
            }
            protected set
            {
                if (value < XmcDeviceDriverHelper.MinimalUpdateRate)
                {
                    value = XmcDeviceDriverHelper.MinimalUpdateRate;
                }
                // When the rate shrinks and someone listens, the pending update is pulled earlier
                // by the difference. For example, UpdateTime 10:00:05 with 5 s going to 2 s
                // becomes 10:00:02.
                if (_currentDataRate > value && NextUpdateTimeChanged != null)
                {
                    UpdateTime = UpdateTime - _currentDataRate + value;
                    NextUpdateTimeChanged(this);
                }
                _currentDataRate = value;
            }
        }

        public XnpDataTimestampSetter DataTimestampSetter { get; private set; }

        public TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }

        public bool IsUsed
        {
            get { return _isUsed; }
            protected set
            {
                // Raises IsUsedChanged only on a real transition, so repeated equal assignments
                // stay silent.
                if (_isUsed != value)
                {
                    _isUsed = value;
                    if (IsUsedChanged != null)
                    {
                        IsUsedChanged(this, _isUsed);
                    }
                }
            }
        }

        public DateTime UpdateTime { get; set; }

        public TimeSpan UpdateTimeUntilNextUpdate(DateTime now)
        {
            // An overdue update yields zero rather than a negative span; the result is cached in
            // LastComputedTimeUntilNextUpdate.
            LastComputedTimeUntilNextUpdate = now > UpdateTime ? TimeSpan.Zero : UpdateTime - now;
            return LastComputedTimeUntilNextUpdate;
        }

        public virtual bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            UpdateTime = startTime;
            // The previous setter is disposed before being replaced, so re-initializing does not
            // keep two alive.
            DataTimestampSetter?.Dispose();
            DataTimestampSetter = dataTimestampSetter ?? throw new ArgumentNullException(nameof(dataTimestampSetter));

            return true;
        }

        public virtual void Dispose()
        {
            // Detaches the same handlers that InitializeEntityControllerEvents attached, under the
            // same lock.
            lock (AvailableEntityControllersLock)
            {
                foreach (TEntityController entityController in AvailableEntityControllers)
                {
                    entityController.IsUsedChanged -= OnEntityControllerIsUsedChanged;
                    if (entityController is IDataEntityController dataEntityController)
                    {
                        dataEntityController.RequiredUpdateRateChanged -= OnDataEntityControllerRequiredUpdateRateChanged;
                    }
                }
            }

            DataTimestampSetter?.Dispose();
        }

        protected void SetNextUpdateTimeAccordingToDataRate(TimeSpan delay)
        {
            // Uses the stored rate, not the one-second-capped value from DataRate.
            UpdateTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(_currentDataRate) + delay;
        }

        protected virtual TimeSpan GetCurrentDataRate(byte channelId)
        {
            // The base ignores channelId; overrides may return a per-channel rate.
            return _currentDataRate;
        }

        /// <summary>
        /// Each call adds the handlers again, so a second call makes every event run
        /// ComputeNewDataRate twice.
        /// </summary>
        protected void InitializeEntityControllerEvents()
        {
            bool isUsed;
            lock (AvailableEntityControllersLock)
            {
                foreach (var entityController in AvailableEntityControllers)
                {
                    entityController.IsUsedChanged += OnEntityControllerIsUsedChanged;
                    if (entityController is IDataEntityController dataEntityController)
                    {
                        dataEntityController.RequiredUpdateRateChanged += OnDataEntityControllerRequiredUpdateRateChanged;
                    }
                }

                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }

            // Assigned outside the lock, so IsUsedChanged handlers run without holding it.
            IsUsed = isUsed;

            ComputeNewDataRate();
        }

        private void OnDataEntityControllerRequiredUpdateRateChanged(IDataEntityController dataEntityController, EventArgs<TimeSpan> args)
        {
            ComputeNewDataRate();
        }

        protected abstract void ComputeNewDataRate();

        private void OnEntityControllerIsUsedChanged(object sender, IEntityController entityController)
        {
            // The rate is recomputed before IsUsed is refreshed, so IsUsedChanged listeners
            // already see the new rate.
            ComputeNewDataRate();

            bool isUsed;
            lock (AvailableEntityControllersLock)
            {
                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }
            IsUsed = isUsed;
        }
    }
}
