/*
 * Drives a spider plot from its action bar. Baseline mode and slow roll compensation are written
 * to the SpiderPlotModel, and a PlotTimeNavigationControlViewModel is created on that same model.
 * The navigation view model's SelectedTimestampChanged is re-raised by this class, so listeners
 * can subscribe here instead of reaching into the navigation view model.
 */
using System;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpiderPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region public properties

        public SpiderPlotModel PlotModel { get; }

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }
        #endregion // public properties

        #region events

        /// <summary>
        /// Raised each time the navigation view model raises its event of the same name; the
        /// payload is a nullable DateTime.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.EventArgs<DateTime?>> SelectedTimestampChanged;
        #endregion // events

        #region constructors

        public SpiderPlotActionBarViewModel(
            SpiderPlotModel plotModel)
        {
            PlotModel = plotModel;
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
            // Attached once and never detached. The navigation view model is created here and its
            // property has no setter, so no other instance needs a handler.
            PlotTimeNavigationControlViewModel.SelectedTimestampChanged += OnSelectedTimestampChanged;
        }

        #endregion // constructors

        #region private implementation

        private void OnSelectedTimestampChanged(object sender, ch.AlraBex.Lantaria.EventArgs<DateTime?> e)
        {
            // The original sender is passed on, so subscribers see the navigation view model, not
            // this class, as the source. With no subscribers the call does nothing.
            SelectedTimestampChanged?.Invoke(sender, e);
        }

        #endregion // private implementation

        #region public methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        #endregion // public methods
    }
}
