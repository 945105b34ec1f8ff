/*
 * One-index series with slow roll support. SetSlowRoll takes a double index, two getters return
 * amplitude and phase as out floats, one of them the measured vector, and SlowRollDataChanged
 * marks changes.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISlowRollSeries : ISeries1Index
    {
        #region Events

        event EventHandler<ISlowRollSeries, EventArgs> SlowRollDataChanged;

        #endregion

        #region Public Methods

        bool GetSlowRollVector(out float amplitudeValue, out float phaseValue);

        bool GetMeasuredSlowRollVector(out float amplitudeValue, out float phaseValue);

        void SetSlowRoll(double index);

        #endregion
    }
}
