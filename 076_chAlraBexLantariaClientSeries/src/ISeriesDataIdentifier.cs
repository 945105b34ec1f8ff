/*
 * Identifies a set of series data by its type and attached filter descriptors. Identifiers are
 * XML-serializable, comparable for equality, and can be tested for whether they contain another
 * identifier's data, exactly or not.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    //----------------------------------------------------------------------------
    using System.Xml.Serialization;

    public interface ISeriesDataIdentifier : IXmlSerializable, IEquatable<ISeriesDataIdentifier>
    {
        #region Public Properties

        SeriesDataFilterDescriptors FiltersDescriptors { get; }

        SeriesDataIdentifierType Type { get; }

        #endregion

        #region Public Methods

        bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors);

        bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors);

        /// <summary>
        /// includeFilterDescriptors defaults to true, so a bare Clone() keeps the filter
        /// descriptors.
        /// </summary>
        ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true);

        #endregion
    }
}
