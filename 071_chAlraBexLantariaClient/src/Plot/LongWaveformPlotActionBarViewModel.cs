/*
 * Holds the long waveform plot model given at construction and exposes it read-only through
 * PlotModel for an action bar, with no other behaviour.
 */
namespace ch.AlraBex.Lantaria.Client.Plot;

    #region Usings

    #endregion


    public class LongWaveformPlotActionBarViewModel : IActionBarViewModel
    {
        #region Public Properties

        public LongWaveformPlotModel PlotModel { get; }

        #endregion // Public Properties

        #region Constructors

        public LongWaveformPlotActionBarViewModel(LongWaveformPlotModel plotModel)
        {
            PlotModel = plotModel;
        }

        #endregion // Constructors
    }
