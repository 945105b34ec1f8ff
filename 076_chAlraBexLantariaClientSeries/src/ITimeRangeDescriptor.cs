/*
 * Named span between a begin and an end timestamp, comparable for equality and XML-serializable.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using System;
    using ch.AlraBex.Lantaria;
    using System.Xml.Serialization;

    public interface ITimeRangeDescriptor: IEquatable<ITimeRangeDescriptor>, IXmlSerializable
    {
        #region Public Properties
        
        DateTime BeginTimestamp { get; }

        DateTime EndTimestamp { get; }

        string Name { get; }

        #endregion
    }
}
