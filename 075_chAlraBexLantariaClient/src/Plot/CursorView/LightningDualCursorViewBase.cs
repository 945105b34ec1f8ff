namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    using System;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Chart;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

    /// <summary>Base class for all multi cursor dual views.</summary>
    public abstract class LightningDualCursorViewBase : LightningCursorView
    {
        /// <summary>
        /// Gets a value indicating whether this instance is in tracking session.
        /// </summary>
        /// <value><c>true</c> if this instance is in tracking session; otherwise, <c>false</c>.</value>
        public bool IsInSingleCursorMouseTrackingSession => this.CursorViewA.IsInPrimaryMouseTrackingSession
                                                            || this.CursorViewB.IsInPrimaryMouseTrackingSession;

        /// <summary>Gets or sets a value indicating whether at least one single cursor is notifying the model.</summary>
        public override bool IsNotifyingModel
        {
            // The dual view reports itself as notifying whenever either child is; it has no state
            // of its own.
            get => this.CursorViewA.IsNotifyingModel || this.CursorViewB.IsNotifyingModel;
            // The state exists only in the children, so it cannot be set here.
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the dual data cursor in a specialized way.
        /// </summary>
        [NotNull]
        protected DualDataCursor DualDataCursor => (DualDataCursor)this.DataCursor;

        /// <summary>Gets the cursor view A.</summary>
        protected abstract LightningSingleCursorViewBase CursorViewA { get; }

        /// <summary>Gets the cursor view B.</summary>
        protected abstract LightningSingleCursorViewBase CursorViewB { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in primary tracking session.
        /// </summary>
        /// <value><c>true</c> if this instance is in primary tracking session; otherwise, <c>false</c>.</value>
        public override bool IsInPrimaryMouseTrackingSession
        {
            get => this.CursorViewA.IsInPrimaryMouseTrackingSession
                   || this.CursorViewB.IsInPrimaryMouseTrackingSession;

            // Sets both children together, so one of them alone can never count as tracking after
            // this setter runs.
            set
            {
                this.CursorViewA.IsInPrimaryMouseTrackingSession = value;
                this.CursorViewB.IsInPrimaryMouseTrackingSession = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in secondary tracking session.
        /// </summary>
        /// <value><c>true</c> if this instance is in secondary tracking session; otherwise, <c>false</c>.</value>
        public override bool IsInSecondaryMouseTrackingSession
        {
            get => this.CursorViewA.IsInSecondaryMouseTrackingSession
                   || this.CursorViewB.IsInSecondaryMouseTrackingSession;
            // Secondary tracking is read from the children only and cannot be set on the dual
            // view.
            set => throw new NotSupportedException(nameof(IsInSecondaryMouseTrackingSession));
        }

        /// <summary>Initializes a new instance of the <see cref="LightningDualCursorViewBase" /> class.</summary>
        /// <param name="dataCursor">The data cursor.</param>
        /// <param name="chart">The chart.</param>
        /// <param name="axisSystemData">The axis system data.</param>
        protected LightningDualCursorViewBase([NotNull] DualDataCursor dataCursor, [NotNull] Chart chart, [NotNull] AxisSystemData axisSystemData)
            : base(dataCursor, chart, axisSystemData)
        {
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        protected override void Update()
        {
            // While a child is writing to the model, refreshing both views would reset the cursor
            // being moved.
            if (this.IsNotifyingModel)
            {
                return;
            }

            this.CursorViewA.RefreshView();
            this.CursorViewB.RefreshView();
        }

        /// <inheritdoc />
        protected override void HandleColorChange()
        {
            // NOTE: not needed here, as the color is handled by the sub views
        }
    }
}
