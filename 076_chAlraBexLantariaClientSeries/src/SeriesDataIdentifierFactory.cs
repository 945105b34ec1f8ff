using System;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;

namespace ch.AlraBex.Lantaria.Client.Series {
    /// <summary>
    /// Used to create <see cref="ISeriesDataIdentifier"/> instances.
    /// </summary>
    public static class SeriesDataIdentifierFactory {
        /// <summary>
        /// Creates an <see cref="ISeriesDataIdentifier"/> which is associated with <paramref name="type"/>.
        /// </summary>
        /// <param name="type">
        /// The <see cref="SeriesDataIdentifierType"/> to create the associated <see cref="ISeriesDataIdentifier"/> for.
        /// </param>
        /// <returns>
        /// An associated <see cref="ISeriesDataIdentifier"/> instance according <paramref name="type"/>.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// if the concrete type is not supported by the <see cref="SeriesDataIdentifierFactory"/>.
        /// </exception>
        public static ISeriesDataIdentifier CreateSeriesDataIdentifier(SeriesDataIdentifierType type) {
            // Each case returns an empty instance; the caller fills it afterwards, for example
            // through ReadXml.
            switch (type) {
                case SeriesDataIdentifierType.CorrelationSeriesDataIdentifier:
                    return new CorrelationSeriesDataIdentifier();

                case SeriesDataIdentifierType.XCorrelationSeriesDataIdentifier:
                    return new XCorrelationSeriesDataIdentifier();

                case SeriesDataIdentifierType.YCorrelationSeriesDataIdentifier:
                    return new YCorrelationSeriesDataIdentifier();

                // DataEntitySeriesDataIdentifier is also the base class of the correlation and
                // peak hold identifiers, so each of those needs its own case to keep its Type.
                case SeriesDataIdentifierType.DataEntitySeriesDataIdentifier:

                    return new DataEntitySeriesDataIdentifier();

                case SeriesDataIdentifierType.SpectrumPeakHoldSeriesDataIdentifier:
                    return new SpectrumPeakHoldSeriesDataIdentifier();

                // MachineSeriesDataIdentifier maps to MachineTrainSeriesDataIdentifier, whose Type
                // property returns that same value.
                case SeriesDataIdentifierType.MachineSeriesDataIdentifier:
                    return new MachineTrainSeriesDataIdentifier();

                case SeriesDataIdentifierType.StateSeriesDataIdentifier:
                    return new StateEntitySeriesDataIdentifier();

                // Types with no case here throw instead of returning null, so a new type must be
                // added here before it can be created.
                default:
                    throw new NotSupportedException($"{nameof(SeriesDataIdentifierFactory)} '{type}' is not supported.");
            }
        }
    }
}
