/*
 * Drives a table plot from its action bar. Baseline mode, slow roll compensation and zero gap are
 * written directly to the TablePlotModel, and a PlotTimeNavigationControlViewModel on the same
 * model provides time navigation. Its SelectedTimestampChanged is forwarded through this class's
 * own event.
 */
using System;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    #region TablePlotActionBarViewModel

    public class TablePlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region public properties

        public TablePlotModel PlotModel { get; }

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }
        #endregion // public properties

        #region events

        /// <summary>
        /// Re-raised from the navigation view model; listeners receive the selected nullable
        /// DateTime unchanged.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.EventArgs<DateTime?>> SelectedTimestampChanged;
        #endregion // events

        #region constructors

        public TablePlotActionBarViewModel(
            TablePlotModel plotModel)
        {
            PlotModel = plotModel;
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
            // Subscribed only after the navigation view model exists, and never unsubscribed,
            // since the property has no setter and the instance is never replaced.
            PlotTimeNavigationControlViewModel.SelectedTimestampChanged += OnSelectedTimestampChanged;
        }

        #endregion // constructors

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        /// <summary>
        /// Writes active to ZeroGap on the model without comparing it with the current value.
        /// </summary>
        public void SetZeroGap(bool active)
        {
            PlotModel.ZeroGap = active;
        }

        private void OnSelectedTimestampChanged(object sender, ch.AlraBex.Lantaria.EventArgs<DateTime?> e)
        {
            // Forwards the original sender and arguments unchanged; when nothing has subscribed,
            // the call is skipped.
            SelectedTimestampChanged?.Invoke(sender, e);
        }
    }
    #endregion // TablePlotActionBarViewModel
}
