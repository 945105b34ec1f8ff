namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    using System;

    /// <summary>
    /// An analysis parameter item.
    /// </summary>
    public interface IAnalysisParameterItem : IEquatable<IAnalysisParameterItem>
    {
        /// <summary>
        /// Gets the type of the analysis parameter item.
        /// </summary>
        AnalysisParameterType Type { get; }

        /// <summary>
        /// Gets or sets the id of the referenced <see cref="IConfigurationNode"/>.
        /// </summary>
        Guid ConfigurationNodeId { get; set; }

        /// <summary>
        /// Gets the unique identifier of the analysis parameter definition.
        /// </summary>
        Guid DefinitionId { get; }

        /// <summary>
        /// Gets the textual value of the analysis parameter.
        /// </summary>
        string TextualValue { get; }

        /// <summary>
        /// Gets or sets the time stamp at which the value was measured.
        /// </summary>
        DateTime TimeStamp { get; set; }

        /// <summary>
        /// Check whether the value is equal to the other analysis parameter item.
        /// </summary>
        /// <param name="other">
        /// The other analysis parameter item.
        /// </param>
        /// <returns>
        /// <c>true</c> if the value is equal to the other analysis parameter item, otherwise <c>false</c>.
        /// </returns>
        bool ValueEquals(IAnalysisParameterItem other);

        /// <summary>
        /// Clone the item.
        /// </summary>
        /// <returns>
        /// The clone of this instance.
        /// </returns>
        IAnalysisParameterItem Clone();

        /// <summary>
        /// Convert the values of this instance to the same unit the base item has.
        /// </summary>
        /// <param name="baseItem">
        /// The base item.
        /// </param>
        /// <exception cref="InvalidOperationException"> Both instances are not equal or do not support the same unit</exception>
        void ConvertToSameUnitAndRectifier(IAnalysisParameterItem baseItem);
    }
}
