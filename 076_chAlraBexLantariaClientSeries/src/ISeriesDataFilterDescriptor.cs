/*
 * Describes a filter on series data that can be compared for equality, cloned and XML-serialized,
 * and that carries a type identifier.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    using System.Xml.Serialization;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISeriesDataFilterDescriptor : IEquatable<ISeriesDataFilterDescriptor>, ICloneable<ISeriesDataFilterDescriptor>, IXmlSerializable
    {
        #region Public Properties

        SeriesDataFilterDescriptorType TypeIdentifier { get; }

        #endregion
    }
}
