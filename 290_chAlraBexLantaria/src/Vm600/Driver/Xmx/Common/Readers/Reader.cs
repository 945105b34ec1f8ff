/*
 * Base class for readers that serve a set of entity controllers. It keeps a combined "is used"
 * flag and a data rate that decides when the next update is due. A derived class supplies the
 * controllers and calls InitializeEntityControllerEvents. That call subscribes to each
 * controller's changes and, through the abstract ComputeNewDataRate, keeps the rate current.
 * Dispose undoes those subscriptions. AvailableEntityControllersLock guards each enumeration of
 * the controllers.
 */
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;


using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;


namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers {
    public abstract class Reader<TEntityController> : IXnpReader<TEntityController> where TEntityController : IEntityController {

        #region Delegates and Events

        public event Action<IXnpReader<TEntityController>, bool> IsUsedChanged;
        public event Action<IXnpReader<TEntityController>> NextUpdateTimeChanged;
        #endregion

        #region Constructors/Destructors/Initialize

        protected Reader(TimeSpan dataRate) {
            DataRate = dataRate;
            UpdateTime = DateTime.MinValue;
            IsUsed = false;
        }
        #endregion

        #region Constants

        protected const string DATE_TIME_FORMAT = "yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff";
        #endregion

        #region Members
        protected readonly object AvailableEntityControllersLock = new object();
        #endregion


        #region Functions
        private void OnDataEntityControllerRequiredUpdateRateChanged(IDataEntityController dataEntityController, EventArgs<TimeSpan> args) {
            ComputeNewDataRate();
        }

        /// <summary>
        /// The rate is recomputed first. IsUsed is assigned outside the lock, so IsUsedChanged
        /// handlers run without holding AvailableEntityControllersLock.
        /// </summary>
        private void OnEntityControllerIsUsedChanged(object sender, IEntityController entityController) {
            ComputeNewDataRate();

            bool isUsed;
            lock (AvailableEntityControllersLock) {
                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }
            IsUsed = isUsed;
        }

        public TimeSpan UpdateTimeUntilNextUpdate(DateTime now) {
            // For example, with UpdateTime at 10:00:05 and now at 10:00:02 this gives 3 s. An
            // overdue reader gets zero, so it counts as due at once.
            LastComputedTimeUntilNextUpdate = now > UpdateTime ? TimeSpan.Zero : UpdateTime - now;
            return LastComputedTimeUntilNextUpdate;
        }

        public virtual bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter) {
            UpdateTime = startTime;

            // Any earlier setter is disposed before it is replaced, so repeated initialization
            // does not leave the old one alive. The base always returns true; a null setter
            // throws.
            DataTimestampSetter?.Dispose();
            DataTimestampSetter = dataTimestampSetter ?? throw new ArgumentNullException(nameof(startTime));
            return true;
        }

        public virtual void Dispose() {
            lock (AvailableEntityControllersLock) {
                foreach (var c in AvailableEntityControllers) {
                    c.IsUsedChanged -= OnEntityControllerIsUsedChanged;

                    if (c is IDataEntityController dataEntityController) {
                        dataEntityController.RequiredUpdateRateChanged -= OnDataEntityControllerRequiredUpdateRateChanged;
                    }
                }
            }

            DataTimestampSetter?.Dispose();
        }

        protected void SetNextUpdateTimeAccordingToDataRate(TimeSpan delay) {
            // Alignment uses the stored rate rather than the capped DataRate, and the delay is
            // added after aligning.
            UpdateTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(_currentDataRate) + delay;
        }

        /// <summary>
        /// The base ignores channelId and returns one rate for every channel.
        /// </summary>
        protected virtual TimeSpan GetCurrentDataRate(byte channelId) {
            return _currentDataRate;
        }

        /// <summary>
        /// Derived classes call this once their controllers are available; IsUsed and the rate are
        /// seeded from the current controller states.
        /// </summary>
        protected void InitializeEntityControllerEvents() {
            bool isUsed;
            lock (AvailableEntityControllersLock) {
                foreach (var c in AvailableEntityControllers) {
                    c.IsUsedChanged += OnEntityControllerIsUsedChanged;

                    if (c is IDataEntityController dataEntityController) {
                        dataEntityController.RequiredUpdateRateChanged += OnDataEntityControllerRequiredUpdateRateChanged;
                    }
                }

                isUsed = AvailableEntityControllers.Any(c => c.IsUsed);
            }

            IsUsed = isUsed;
            ComputeNewDataRate();
        }

        protected abstract void ComputeNewDataRate();
        #endregion

        #region Properties

        public abstract IEnumerable<TEntityController> AvailableEntityControllers { get; }

        public TimeSpan DataRate {
            get {
                // Reads are capped at one second: a stored 5 s returns 1 s, and a stored 200 ms
                // returns 200 ms.
                return _currentDataRate > _minDataRate ? _minDataRate : _currentDataRate;
            }
            protected set {
                // Values below the driver minimum are raised to it before anything else uses them.
                if(value < XmxDeviceDriverHelper.MinimalUpdateRate) {
                    value = XmxDeviceDriverHelper.MinimalUpdateRate;
                }
                //new DataRate is shorter -> update rate of initial data will be faster
                if (_currentDataRate > value && NextUpdateTimeChanged != null) {
                    // Shortening the rate pulls the pending update earlier. For example, going
                    // from 10 s to 2 s moves an UpdateTime of 12:00:10 to 12:00:02. This only
                    // happens when a listener is subscribed, so the constructor never shifts the
                    // time.
                    UpdateTime = UpdateTime - _currentDataRate + value;
                    NextUpdateTimeChanged(this);
                }

                _currentDataRate = value;
            }
        }

        public XnpDataTimestampSetter DataTimestampSetter { get; private set; }

        public TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }
        public bool IsUsed {
            get {
                return _isUsed;
            }
            protected set {
                // Assigning the same value returns early, so IsUsedChanged fires only on a real
                // change.
                if (_isUsed == value) {
                    return;
                }
                _isUsed = value;

                IsUsedChanged?.Invoke(this, _isUsed);
            }
        }


        public DateTime UpdateTime { get; set; }

        public abstract string Name { get; }

        public abstract XnpReaderType ReaderType { get; }

        private TimeSpan _currentDataRate;
        private readonly TimeSpan _minDataRate = TimeSpan.FromSeconds(1);
        private bool _isUsed;

        #endregion

    }
}
