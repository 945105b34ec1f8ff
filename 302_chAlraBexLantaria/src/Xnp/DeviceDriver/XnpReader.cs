/*
 * Base for XNP readers that schedules when a reader should next fetch data and tracks whether any
 * of its entity controllers is in use. Derived classes supply the controllers and call
 * InitializeEntityControllerEvents once those exist. From then on, any IsUsed or required-rate
 * change on a controller triggers ComputeNewDataRate, and IsUsed is recomputed as "any controller
 * used". DataRate and UpdateTime together form the schedule: the driver reads UpdateTime through
 * UpdateTimeUntilNextUpdate and is told through NextUpdateTimeChanged when a faster rate pulls the
 * next update earlier. TryInitialize must run before reading so that the start time and the
 * timestamp setter are in place; Dispose undoes the event subscriptions and releases the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public abstract class XnpReader<TEntityController> : IXnpReader<TEntityController>
        where TEntityController : IEntityController
    {
        /// <summary>
        /// Literal separators are quoted so that the output does not depend on culture, and
        /// milliseconds are always written with three digits.
        /// </summary>
        protected const string DATE_TIME_FORMAT = "yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff";

        /// <summary>
        /// Held whenever this class enumerates AvailableEntityControllers, both for subscribing and
        /// unsubscribing and for the "any used" check.
        /// </summary>
        protected readonly object AvailableEntityControllersLock = new object();

        private bool _isUsed;
        private System.TimeSpan _currentDataRate;

        /// <summary>
        /// The device is required. The first DataRate assignment never moves UpdateTime, because
        /// the rate starts at zero and no handler can be attached yet. UpdateTime stays at
        /// DateTime.MaxValue until TryInitialize or a rate computation sets it.
        /// </summary>
        protected XnpReader(IDevice device, System.TimeSpan dataRate)
        {
            this.Device = device ?? throw new ArgumentNullException(nameof(device));
            this.DataRate = dataRate;
            this.UpdateTime = System.DateTime.MaxValue;
            this.IsUsed = false;
        }

        public event Action<IXnpReader<TEntityController>, bool>? IsUsedChanged;

        public event Action<IXnpReader<TEntityController>>? NextUpdateTimeChanged;

        public abstract IEnumerable<TEntityController> AvailableEntityControllers { get; }

        protected IDevice Device { get; }

        public System.TimeSpan DataRate
        {
            get => _currentDataRate;
            // Values below XnpDeviceDriver.MinimalUpdateRate are raised to that minimum, so the
            // stored rate is never below it.
            protected set
            {
                if (value < XnpDeviceDriver.MinimalUpdateRate) value = XnpDeviceDriver.MinimalUpdateRate;

                // Only a faster rate with a listener moves the schedule. Example: rate 10 s to 2 s
                // with UpdateTime 12:00:10 gives 12:00:02, and listeners are notified. A slower
                // rate keeps UpdateTime as it is.
                if ((_currentDataRate > value) && (NextUpdateTimeChanged != null))
                {
                    UpdateTime = UpdateTime - _currentDataRate + value;
                    NextUpdateTimeChanged(this);
                }

                _currentDataRate = value;
            }
        }

        public XnpDataTimestampSetter? DataTimestampSetter { get; private set; }

        public System.TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }

        public abstract string Name { get; }

        public virtual bool IsUsed
        {
            get => _isUsed;
            protected set
            {
                if (_isUsed != value)
                {
                    _isUsed = value;
                    IsUsedChanged?.Invoke(this, _isUsed);
                }
            }
        }

        public System.DateTime UpdateTime { get; set; }

        public System.TimeSpan UpdateTimeUntilNextUpdate(System.DateTime now)
        {
            // Clamped at zero, so a past UpdateTime means "update now". Example: with UpdateTime
            // 10:00:05, now 10:00:03 gives 2 s and now 10:00:07 gives zero. The result is cached
            // in LastComputedTimeUntilNextUpdate.
            LastComputedTimeUntilNextUpdate = now > UpdateTime ? System.TimeSpan.Zero : UpdateTime - now;
            return LastComputedTimeUntilNextUpdate;
        }

        public virtual bool TryInitialize(IXnpSocket socket, System.DateTime startTime,
            XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null) throw new ArgumentNullException(nameof(socket));

            UpdateTime = startTime;
            // Any earlier timestamp setter is disposed before the new one is stored, because the
            // reader owns the setter it holds.
            DataTimestampSetter?.Dispose();
            DataTimestampSetter = dataTimestampSetter ?? throw new ArgumentNullException(nameof(dataTimestampSetter));

            return true;
        }

        public abstract XnpReaderType ReaderType { get; }

        /// <summary>
        /// Removes the same handlers that InitializeEntityControllerEvents adds, under the same
        /// lock, and then releases the timestamp setter.
        /// </summary>
        public virtual void Dispose()
        {
            lock (AvailableEntityControllersLock)
            {
                foreach (var c in AvailableEntityControllers)
                {
                    c.IsUsedChanged -= OnEntityControllerIsUsedChanged;
                    if (c is IDataEntityController dataEntityController)
                        dataEntityController.RequiredUpdateRateChanged -=
                            OnDataEntityControllerRequiredUpdateRateChanged;
                }
            }

            DataTimestampSetter?.Dispose();
        }

        protected abstract void ComputeNewDataRate();

        protected void SetNextUpdateTimeAccordingToDataRate(System.TimeSpan delay)
        {
            // Uses the base field, not GetCurrentDataRate, so the alignment always follows the
            // reader-wide rate; the delay is added after aligning.
            this.UpdateTime = DateTimeExtension.GetNextAlignedOn(LantariaEnvironment.Instance.Now, _currentDataRate) + delay;
        }

        private void OnDataEntityControllerRequiredUpdateRateChanged(IDataEntityController dataEntityController,
            EventArgs<System.TimeSpan> args)
        {
            ComputeNewDataRate();
        }

        private void OnEntityControllerIsUsedChanged(object? sender, IEntityController entityController)
        {
            // The rate is recomputed before IsUsed is updated, so IsUsedChanged listeners already
            // see the new DataRate.
            ComputeNewDataRate();

            bool isUsed;
            lock (AvailableEntityControllersLock)
            {
                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }

            // The setter raises IsUsedChanged only on a real change.
            IsUsed = isUsed;
        }

        protected virtual System.TimeSpan GetCurrentDataRate(byte channelId)
        {
            return _currentDataRate;
        }

        /// <summary>
        /// Must run after the derived class has filled its controllers; controllers added later get
        /// no handlers. It also sets the initial IsUsed and computes the first rate.
        /// </summary>
        protected void InitializeEntityControllerEvents()
        {
            bool isUsed;
            lock (AvailableEntityControllersLock)
            {
                foreach (var c in AvailableEntityControllers)
                {
                    c.IsUsedChanged += OnEntityControllerIsUsedChanged;
                    if (c is IDataEntityController dataEntityController)
                        dataEntityController.RequiredUpdateRateChanged +=
                            OnDataEntityControllerRequiredUpdateRateChanged;
                }

                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }

            this.IsUsed = isUsed;
            ComputeNewDataRate();
        }
    }
}
