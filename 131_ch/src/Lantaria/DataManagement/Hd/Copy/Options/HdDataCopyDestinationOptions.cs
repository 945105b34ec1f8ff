/*
 * Declares the abstract protobuf-contract base for Hd copy destination options. Its persistence
 * definition is chained to the general copy destination options definition.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace Lantaria.DataManagement.Hd.Copy.Options;

[ProtoContract]
public abstract class HdDataCopyDestinationOptions : DataCopyDestinationOptions
{
    static HdDataCopyDestinationOptions()
    {
        // The definition gets an empty property array, so this level adds no properties of its own
        // and relies on the parent definition passed as the last argument.
        PersistanceDefinition = new PersistedElementDefinition<HdDataCopyDestinationOptions>("hdDataCopyDestinationOptions", new IPropertyDefinition<HdDataCopyDestinationOptions>[0], DataCopyDestinationOptions.PersistanceDefinition);
    }

    protected HdDataCopyDestinationOptions()
    {
    }

    public static readonly PersistedElementDefinition<HdDataCopyDestinationOptions> PersistanceDefinition;

    public override IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }
}
