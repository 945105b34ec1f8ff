using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to access to the <see cref="IAnalysisParameterItem"/> stored in the <see cref="IDataRepository"/>.
    /// </summary>
    public interface IAnalysisParametersAccess
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IAnalysisParametersAccess"/> can be used to read the <see cref="IAnalysisParameterItem"/>.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="GetReader"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsRead { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IAnalysisParametersAccess"/> can be used to write the <see cref="IAnalysisParameterItem"/>.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="GetWriter"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsWrite { get; }

        /// <summary>
        /// Gets the analysis parameters reader.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IAnalysisParametersReader"/> instance that can be used to read analysis parameters.
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support reading of Analysis parameters.
        /// </para>
        /// </remarks>
        IAnalysisParametersReader GetReader();

        /// <summary>
        /// Gets the analysis parameters writer.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IAnalysisParametersWriter"/> instance that can be used to write analysis parameters
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support writing of Analysis parameters.
        /// </para>
        /// </remarks>
        IAnalysisParametersWriter GetWriter();
    }
}
