using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Initialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
  /// This class registers and configures all dataflow types for persistance.
  /// </summary>
  /// <remarks>
  /// This can be discovered only via the type <see cref="IAssemblyInitializer"/> in the <see cref="ReferenceManager"/>
  /// </remarks>
  public static class ProtoSerializationRegister
  {
    /// <summary>
    /// Must run before any identifier is serialized through the interface type.
    /// </summary>
    public static void RegisterSubTypes()
    {
      // Subtype tags start at 130000, so each new registration gets the next number. Changing the
      // order or the start value changes the wire format.
      var i = 130000;
      // Lets protobuf-net serialize identifiers declared as the interface type through the
      // abstract base.
      RuntimeTypeModel.Default[typeof(IDataRepositoryIdentifier)].AddSubType(i++, typeof(DataRepositoryIdentifierBase));
    }
  }
}
