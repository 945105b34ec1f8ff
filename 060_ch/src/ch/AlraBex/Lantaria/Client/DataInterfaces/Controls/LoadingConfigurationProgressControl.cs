using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Controls
{
    /// <summary>
    /// Control with an contained <see cref="MultipleOperationProgressControl"/> that binds <see cref="IOperationInfo"/>
    /// to an internal <see cref="OperationInfo"/> list.
    /// </summary>
    /// <remarks>
    /// The Icons of the control will be the same as those used in the <see cref="OperationStatus"/>.
    /// </remarks>
    internal class LoadingConfigurationProgressControl : XtraUserControl
    {
        #region static fields

        /// <summary>
        /// Maps each source operation to the copy shown in m_mopcProgress; the keys are exactly the
        /// operations whose events are subscribed.
        /// </summary>
        private readonly Dictionary<IOperationInfo, OperationInfo> m_map = new Dictionary<IOperationInfo, OperationInfo>();
        /// <summary>
        /// Guards m_map, which event handlers read from any thread while Operations may replace its
        /// contents.
        /// </summary>
        private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LoadingConfigurationProgressControl));

        #endregion

        #region constructors

        public LoadingConfigurationProgressControl()
        {
            InitializeComponent();
        }

        #endregion

        #region methods overriden

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, detaching the handlers from every operation
            // so they stop calling into this control.
            Operations = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region mothods

        /// <summary>
        /// Gets/sets the <see cref="IOperationInfo"/>.
        /// </summary>
        /// <remarks>
        /// Renews the underlying <see cref="m_mopcProgress"/> operations map; the old ones are always unregistered.
        /// </remarks>
        public IOperationInfo[] Operations
        {
            get
            {
                m_lock.EnterReadLock();
                try
                {
                    // Returns a copy; changing the array does not touch the map.
                    return m_map.Keys.ToArray();
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
            }

            set
            {
                // The upgradeable lock lets readers continue while the old handlers are detached,
                // and only one setter at a time can hold it.
                m_lock.EnterUpgradeableReadLock();
                try
                {
                    m_map.Keys.ForEach(UnregisterOperationInfoEvents);

                    // The write lock covers only the mutation. A duplicate operation in value
                    // makes Add throw ArgumentException; both locks are still released.
                    m_lock.EnterWriteLock();
                    try
                    {
                        m_map.Clear();
                        // A null or empty value leaves the map empty, which is how Dispose
                        // detaches everything.
                        if (value is { } && value.Any())
                        {
                            foreach (IOperationInfo operationInfo in value)
                            {
                                RegisterOperationInfoEvents(operationInfo);
                                // The displayed copy takes the operation's status at this moment;
                                // later status changes reach it through OnCurrentStatusChanged.
                                m_map.Add(operationInfo, new OperationInfo(operationInfo.Text, true) { CurrentStatus = operationInfo.CurrentStatus });
                            }
                        }
                    }
                    finally
                    {
                        m_lock.ExitWriteLock();
                    }

                    // Still under the upgradeable lock, so no other setter can change the map
                    // before the display receives these values.
                    m_mopcProgress.Operations = m_map.Values.ToArray();
                }
                finally
                {
                    m_lock.ExitUpgradeableReadLock();
                }
            }
        }

        #endregion

        #region mothods eventhandling

        void RegisterOperationInfoEvents(IOperationInfo operationInfo)
        {
            operationInfo.CurrentStatusChanged += OnCurrentStatusChanged;
            operationInfo.CurrentDetailTextChanged += OnCurrentDetailTextChanged;
            operationInfo.ProgressMinMaxValueChanged += OnProgressMinMaxValueChanged;
            operationInfo.ProgressCurrentValueChanged += OnProgressCurrentValueChanged;
        }

        void UnregisterOperationInfoEvents(IOperationInfo operationInfo)
        {
            operationInfo.CurrentStatusChanged -= OnCurrentStatusChanged;
            operationInfo.CurrentDetailTextChanged -= OnCurrentDetailTextChanged;
            operationInfo.ProgressMinMaxValueChanged -= OnProgressMinMaxValueChanged;
            operationInfo.ProgressCurrentValueChanged -= OnProgressCurrentValueChanged;
        }

        /// <summary>
        /// Executes as it receives the <see cref="IOperationInfo.CurrentStatusChanged"/> event.
        /// </summary>
        /// <remarks>
        /// We can safely assume, that the notified <see cref="IOperationInfo"/> is contained in the local mapping
        /// because we registered the <see cref="IOperationInfo.CurrentStatusChanged"/> event before.
        /// Since we need to read data, we must lock the lock in the Read Mode.
        /// We read the mapping and check whether another IOperationInfo has the OperationStatus.InProgress state and
        /// whether it has progress unknown abilities. If those conditions meet, the <see cref="m_mopcProgress"/> is set to
        /// ProgressDisplayMode.Marquee mode. All the underlying UI changes must be executed in the Gui thread as this event could be triggered
        /// from any thread.
        /// </remarks>
        private void OnCurrentStatusChanged(IOperationInfo sender, EventArgs args)
        {
            try
            {
                OperationInfo operationInfo;
                bool containsUnknown;
                m_lock.EnterReadLock();
                try
                {
                    // Events from an operation removed by an earlier Operations assignment are
                    // ignored.
                    if (!m_map.TryGetValue(sender, out operationInfo))
                    {                        
                        return;
                    }
                    // Marquee is chosen when any executing operation cannot report its progress,
                    // even if other executing ones can.
                    containsUnknown = m_map.Keys.Any(o => o.CurrentStatus == OperationStatus.InProgress && o.IsProgressKnown == false);
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
                // Values are captured under the read lock, and the lock is released before
                // marshalling to the UI thread, so the UI thread is never waited on while the lock
                // is held.
                this.InvokeIfRequired(() =>
                {
                    operationInfo.CurrentStatus = sender.CurrentStatus;
                    m_mopcProgress.CurrentOperationProperties.Mode = containsUnknown ? WizardProgressPaneOld.ProgressDisplayMode.WaitingBar : WizardProgressPaneOld.ProgressDisplayMode.ProgressBar;
                });
            } 
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Executes as it receives the <see cref="IOperationInfo.CurrentDetailTextChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Here the sender is treated a little differently than <see cref="OnCurrentStatusChanged(IOperationInfo, EventArgs)"/>.
        /// We read the mapping after checking that there is at least one element in the map.
        /// Afterwards we select the texts from all the <see cref="IOperationInfo"/> that are executing and
        /// reject those that are null or empty. We finally set the joined texts as the current operation text
        /// of the <see cref="m_mopcProgress"/>.
        /// </remarks>
        private void OnCurrentDetailTextChanged(IOperationInfo sender, EventArgs args)
        {
            try
            {
                IEnumerable<string> texts;
                m_lock.EnterReadLock();
                try
                {
                    if (!m_map.Any())
                    {
                        return;
                    }
                    // Only executing operations contribute. With none, or none that has text, the
                    // displayed text becomes empty.
                    texts = m_map.Keys.Where(o => o.CurrentStatus == OperationStatus.InProgress).Select(o => o.CurrentDetailText).Where(t => !string.IsNullOrEmpty(t)).ToArray();
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
                this.InvokeIfRequired(() => m_mopcProgress.CurrentOperationProperties.Text = string.Join(" ", texts));
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Executes as it receives the <see cref="IOperationInfo.ProgressMinMaxValueChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Since as one <see cref="IOperationInfo.ProgressMinMaxValueChanged"/> event arrives we have to recalculate the
        /// min and max sum of all the progress elements that are in the Executing state. For that, we use the Read Lock on
        /// the underlying mapping. As soon we read the new values we have to set them to the mentioned <see cref="m_mopcProgress"/>.
        /// For UI changes we must get the most up to date values at the time, when the UI thread has time to initiate
        /// the execution of setting the values. We have to invoke the UI changes if required, because this event could
        /// be triggered from all kind of thread. 
        /// </remarks>
        private void OnProgressMinMaxValueChanged(IOperationInfo sender, EventArgs args)
        {
            try
            {
                decimal min, max;
                m_lock.EnterReadLock();
                try
                {
                    if (!m_map.Any())
                    {
                        return;
                    }
                    // The bar range is the sum over executing operations; for example, ranges
                    // 0–100 and 0–50 give 0–150.
                    min = m_map.Keys.Where(o => o.CurrentStatus == OperationStatus.InProgress).Select(o => o.ProgressMinValue).Sum();
                    max = m_map.Keys.Where(o => o.CurrentStatus == OperationStatus.InProgress).Select(o => o.ProgressMaxValue).Sum();
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
                this.InvokeIfRequired(() =>
                {
                    // Converting decimal to int drops fractions and throws OverflowException
                    // outside the int range.
                    m_mopcProgress.CurrentOperationProperties.ProgressBarMinimum = (int)min;
                    m_mopcProgress.CurrentOperationProperties.ProgressBarMaximum = (int)max;
                });
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Executes as it receives the <see cref="IOperationInfo.ProgressCurrentValueChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Here the approach is different since we already should have computed the correct min and max. For that we
        /// just have to assign the summed current value to the <see cref="m_mopcProgress"/>'s
        /// current operation progress bar position.
        /// </remarks>
        private void OnProgressCurrentValueChanged(IOperationInfo sender, EventArgs args)
        {
            try
            {
                decimal current;
                m_lock.EnterReadLock();
                try
                {
                    if (!m_map.Any())
                    {
                        return;
                    }
                    // Summed over the same executing set as the range; in the example above,
                    // positions 40 and 25 give 65 of 150. The range is recomputed only on min/max
                    // events, so a status change alone does not update it.
                    current = m_map.Keys.Where(o => o.CurrentStatus == OperationStatus.InProgress).Select(o => o.ProgressCurrentValue).Sum();
                }
                finally
                {
                    m_lock.ExitReadLock();
                }
                this.InvokeIfRequired(() => m_mopcProgress.CurrentOperationProperties.ProgressBarPosition = (int)current);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        #endregion

        #region others

        private void InitializeComponent()
        {
            this.m_mopcProgress = new MultipleOperationProgressControl();
            this.SuspendLayout();
            // 
            // m_mopcProgress
            // 
            this.m_mopcProgress.AutoSize = true;
            this.m_mopcProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mopcProgress.Location = new System.Drawing.Point(0, 0);
            this.m_mopcProgress.Name = "m_mopcProgress";
            this.m_mopcProgress.Operations = new OperationInfo[] { };
            this.m_mopcProgress.Size = new System.Drawing.Size(750, 815);
            this.m_mopcProgress.TabIndex = 2;
            // 
            // LoadingConfigurationProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_mopcProgress);
            this.Name = "LoadingConfigurationProgressControl";
            this.Size = new System.Drawing.Size(750, 815);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region properties

        private System.ComponentModel.IContainer components;
        private MultipleOperationProgressControl m_mopcProgress;

        #endregion
    }
}
