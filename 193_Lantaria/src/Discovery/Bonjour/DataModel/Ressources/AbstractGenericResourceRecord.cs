/*
 * Holds a DNS resource record with a typed owner name (TN), a record type, a class, a time to
 * live, a flush flag and a typed payload (TD), and converts it to and from the wire format.
 * Reading goes in this order: owner name, type, class (the flush bit is split out), 4-byte TTL in
 * seconds, the 2-byte data length, and then the payload. The subclass supplies CreateOwner to
 * build the name and CreateDataFromSerializer to parse the payload. Writing uses the same order
 * and fills in the data length after the payload is written. Further helpers compare records with
 * questions and with other records, with or without the TTL.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// Subclasses fix TN and TD and must implement CreateOwner, CreateDataFromSerializer and
/// GetResourceWithNoTimeToLive.
/// </summary>
public abstract class AbstractGenericResourceRecord<TN, TD> : IGenericResource<TN, TD>,
    IEquatable<AbstractGenericResourceRecord<TN, TD>>
    where TN : IName
    where TD : ISerializableToStream {
    /// <summary>
    /// This is the only constructor that sets MustBeUnique; the stream-based constructors leave it
    /// false.
    /// </summary>
    protected AbstractGenericResourceRecord(TN owner, InternetClassType internetClassType, QClass qClass,
        TimeSpan timeToLive, TD data, bool isFlushResource, bool mustBeUnique = false) {
        Owner = owner;
        InternetClassType = internetClassType;
        QClass = qClass;
        TimeToLive = timeToLive;
        Data = data;
        IsFlushResource = isFlushResource;
        MustBeUnique = mustBeUnique;
    }

    /// <summary>
    /// Used after a header has already been parsed, so the stream must be positioned at the
    /// data-length field. The owner is rebuilt from its string through CreateOwner, which turns any
    /// IName into the subclass's TN.
    /// </summary>
    protected AbstractGenericResourceRecord(IName owner, InternetClassType internetClassType, QClass qClass,
        TimeSpan timeToLive, bool isFlushResource, IStreamDeserializer serializer) {
        Owner = (TN)CreateOwner(owner.ToString());


        InternetClassType = internetClassType;
        QClass = qClass;
        TimeToLive = timeToLive;
        IsFlushResource = isFlushResource;

        // The data length is passed to CreateDataFromSerializer, as the only element of objects,
        // only when TD implements ISerializableToStreamWithVariableSize. In every other case it is
        // discarded and the payload reader must find its own length.
        var t = serializer.ReadUShort();
        //ушли на 2 элемента
        if (typeof(TD).GetInterfaces().Any(i => i == typeof(ISerializableToStreamWithVariableSize)))
            CreateDataFromSerializer(serializer, new object[] { t });
        else
            CreateDataFromSerializer(serializer);
    }

    /// <summary>
    /// With withData false, reading stops after the TTL and leaves the stream at the data-length
    /// field.
    /// </summary>
    protected AbstractGenericResourceRecord(IStreamDeserializer serializer, bool withData = true) {
        ReadFromStream(serializer, withData);
    }

    public TN Owner { get; protected set; }
    public IName Name => Owner;

    public InternetClassType InternetClassType { get; protected set; }

    public QClass QClass { get; protected set; }

    public TimeSpan TimeToLive { get; protected set; }

    public TD Data { get; protected set; }

    public bool IsFlushResource { get; protected set; }

    public bool MustBeUnique { get; private set; }


    /// <summary>
    /// A record matches when its name equals the question name ignoring case. The type must be
    /// equal, or the question asks for Any, or this record is a CNAME. The class must be equal, or
    /// the question asks for Any. Example: question "Host.local"/A/Internet against the record
    /// "host.local"/CNAME/Internet gives true.
    /// </summary>
    public bool IsMatching(Question question) {
        if (string.Compare(question.Name.ToString(), Name.ToString(), StringComparison.InvariantCultureIgnoreCase) != 0)
            return false;

        if (question.InternetClassType != InternetClassType && question.InternetClassType != InternetClassType.Any &&
            InternetClassType != InternetClassType.CNAME)
            return false;

        return question.QClass == QClass || question.QClass == QClass.Any;
    }


    /// <summary>
    /// Names are compared by GetFullName instead of the owner comparer, and neither TTL nor the
    /// flush flag is compared. The other record must be of the same generic instantiation.
    /// </summary>
    public bool EqualsWithoutTimeToLive(IResource resource) {
        if (resource is not AbstractGenericResourceRecord<TN, TD> genericResourceRecord) return false;

        return EqualityComparer<TD>.Default.Equals(Data, genericResourceRecord.Data) &&
               InternetClassType == resource.InternetClassType &&
               QClass == resource.QClass &&
               Name.GetFullName() == resource.Name.GetFullName();
    }

    /// <summary>
    /// The payload is not compared, so a flush record with different data still counts as able to
    /// flush this one. Only the incoming record's flush flag matters.
    /// </summary>
    public bool CanBeFlushedBy(IResource resource) {
        return resource is AbstractGenericResourceRecord<TN, TD> && (InternetClassType == resource.InternetClassType &&
                                                                     QClass == resource.QClass &&
                                                                     Name.GetFullName() == resource.Name.GetFullName() &&
                                                                     resource.IsFlushResource);
    }

    public void ResetTimeToLive(TimeSpan remainingTime) {
        TimeToLive = remainingTime;
    }

    public abstract IResource GetResourceWithNoTimeToLive();

    /// <summary>
    /// The 2-byte length placeholder from SkipSize is filled in by WriteSize once the payload is
    /// written. The payload's own WriteToStream must not call SkipSize, because StreamSerializer
    /// throws on a nested call.
    /// </summary>
    public void WriteToStream(IStreamSerializer serializer) {
        Owner.WriteToStream(serializer);
        serializer.Write((ushort)InternetClassType);
        // A flush record always goes out as InternetWithFlushBit, whatever QClass holds.
        // ReadFromStream maps that value back to Internet.
        serializer.Write((ushort)(IsFlushResource ? QClass.InternetWithFlushBit : QClass));
        serializer.Write(TimeToLive);

        serializer.SkipSize(2);
        Data.WriteToStream(serializer);
        serializer.WriteSize();
    }

    public virtual void ReadFromStream(IStreamDeserializer serializer) {
        ReadFromStream(serializer, true);
    }

    /// <summary>
    /// Reads in the same order WriteToStream writes. Owner creation goes through the subclass's
    /// CreateOwner.
    /// </summary>
    public void ReadFromStream(IStreamDeserializer serializer, bool withData) {
        Owner = (TN)CreateOwner(serializer.ReadStandardName());
        InternetClassType = (InternetClassType)serializer.ReadUShort();
        QClass = (QClass)serializer.ReadUShort();

        // Only the exact InternetWithFlushBit value is split. Any other class value is kept as
        // read, with IsFlushResource false.
        if (QClass == QClass.InternetWithFlushBit) {
            QClass = QClass.Internet;
            IsFlushResource = true;
        } else {
            IsFlushResource = false;
        }

        TimeToLive = serializer.ReadSeconds();

        if (withData) {
            var t = serializer.ReadUShort();
            //ушли на 2 элемента

            if (typeof(TD).GetInterfaces().Any(i => i == typeof(ISerializableToStreamWithVariableSize)))
                CreateDataFromSerializer(serializer, new object[] { t });
            else
                CreateDataFromSerializer(serializer);
        }
    }

    /// <summary>
    /// The fixed fields come to 10 bytes through the SerializerSize table: type 2, class 2, TTL 4,
    /// length 2. The owner and payload sizes are added to that, and the sum is cast to ushort.
    /// </summary>
    public ushort GetDataSize(ISerializationSize serializer) {
        return (ushort)(Owner.GetDataSize(serializer)
                        + serializer.GetDataSizeOf((ushort)InternetClassType)
                        + serializer.GetDataSizeOf((ushort)QClass)
                        + serializer.GetDataSizeOf(TimeToLive)
                        + serializer.GetDataSizeOf((ushort)0) //size
                        + Data.GetDataSize(serializer));
    }

    protected abstract void CreateDataFromSerializer(IStreamDeserializer serializer, object[]? objects = null);
    protected abstract IName CreateOwner(string fullName);

    /// <summary>
    /// Requires the exact same runtime type, so two different subclasses with equal fields are
    /// never equal.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj is null) return false;

        if (ReferenceEquals(this, obj)) return true;

        if (obj.GetType() != GetType()) return false;

        return Equals((AbstractGenericResourceRecord<TN, TD>)obj);
    }

    /// <summary>
    /// IsFlushResource and MustBeUnique are not compared here. Unlike EqualsWithoutTimeToLive, the
    /// owner is compared with TN's default comparer and the TTL counts.
    /// </summary>
    public bool Equals(AbstractGenericResourceRecord<TN, TD> other) {
        if (other is null) return false;

        if (ReferenceEquals(this, other)) return true;

        return EqualityComparer<TN>.Default.Equals(Owner, other.Owner) &&
               InternetClassType == other.InternetClassType &&
               QClass == other.QClass &&
               TimeToLive.Equals(other.TimeToLive) && EqualityComparer<TD>.Default.Equals(Data, other.Data);
    }

    /// <summary>
    /// Combines the same fields that Equals compares. The multiply-and-xor runs unchecked, so
    /// overflow wraps.
    /// </summary>
    public override int GetHashCode() {
        unchecked {
            var hashCode = EqualityComparer<TN>.Default.GetHashCode(Owner);
            hashCode = (hashCode * 397) ^ (int)InternetClassType;
            hashCode = (hashCode * 397) ^ (int)QClass;
            hashCode = (hashCode * 397) ^ TimeToLive.GetHashCode();
            hashCode = (hashCode * 397) ^ EqualityComparer<TD>.Default.GetHashCode(Data);

            return hashCode;
        }
    }

    public override string ToString() {
        return $"{Owner};{InternetClassType};{QClass};{TimeToLive};{Data}";
    }
}
