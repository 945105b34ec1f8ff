/*
 * Identifies a discovered device by its serial number alone. The serial number is passed to the
 * Bonjour base, shown as the node name and used for equality and hashing. All instances report the
 * same fixed node-type GUID, which the provider advertises as its compatible node type.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery

{
  public class Mpc4g2SilNetworkNodeIdentifier : BonjourNodeIdentifier

  {
    public static Guid Mpc4g2NetworkNodeType { get; } = new("{7CDE8757-BE33-43C7-BBC4-10A1D7FA6983}");

    #region Constructors

    public Mpc4g2SilNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
    {
      SerialNumber = serialNumber;
    }

    #endregion

    #region Properties

    public string SerialNumber { get; }

    #endregion

    #region Overrides of ANetworkNodeIdentifier

    public override string NodeName

    {
      get { return SerialNumber; }
    }

    public override Guid NetworkNodeType

    {
      get { return Mpc4g2NetworkNodeType; }
    }

    public override string ToString()
    {
      return "Identifier: Mpc4g2SilNetworkNodeIdentifier (SerialNumber: " + SerialNumber + ")";
    }

    #endregion Overrides of ANetworkNodeIdentifier

    #region Overrides of ApobjectBase

    /// <summary>
    /// Equal only when the other object is this type (or a subclass) and has the same serial number
    /// under ordinal string comparison; identifiers of other types never match.
    /// </summary>
    public override bool Equals(object obj)
    {
      var id = obj as Mpc4g2SilNetworkNodeIdentifier;

      return id != null && id.SerialNumber == SerialNumber;
    }

    public override int GetHashCode()
    {
      // Hashes the same field that Equals compares, so equal identifiers land in the same
      // dictionary bucket.
      return SerialNumber.GetHashCode();
    }

    #endregion
  }
}
