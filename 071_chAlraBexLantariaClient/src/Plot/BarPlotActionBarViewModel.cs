/*
 * Exposes a bar plot model to an action bar and owns a time-navigation view model built from that
 * same model. The constructor subscribes to the navigation view model's timestamp event, and
 * OnSelectedTimestampChanged re-raises it with the original sender and arguments, so listeners of
 * this class hear navigation changes. SetBaselineMode and ApplySlowRollCompensation only assign
 * the given value to the plot model's property.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

using System;
using Common.Configuration;

    #region Usings

    #endregion


    public class BarPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region Events and Invocators

        public event EventHandler<EventArgs<DateTime?>> SelectedTimestampChanged;

        #endregion // Events and Invocators



        #region Public Properties

        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }
        public BarPlotModel PlotModel { get; }

        #endregion // Public Properties


        #region Constructors

        public BarPlotActionBarViewModel(BarPlotModel plotModel)
        {
            PlotModel = plotModel;
            // The navigation view model gets the same plot model instance, so both objects work on
            // one shared model.
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
            PlotTimeNavigationControlViewModel.SelectedTimestampChanged += OnSelectedTimestampChanged;
        }

        #endregion // Constructors

        #region Public Methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        public void ApplySlowRollCompensation(bool apply)
        {
            PlotModel.ApplySlowRollCompensation = apply;
        }

        #endregion // Public Methods

        #region Private Methods

        private void OnSelectedTimestampChanged(object sender, EventArgs<DateTime?> e)
        {
            SelectedTimestampChanged?.Invoke(sender, e);
        }        

        #endregion // Private Methods
    }
