using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2;

public class GetDebugInfoResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    private readonly byte[] _tarGzFile;

    public byte[] TagGzFile
    {
        get
        {
            if (StatusId == 1)
            {
                return _tarGzFile;
            }
            throw new InvalidOperationException("Cannot access debug info property when StatusId is not valid");
        }
    }

    public GetDebugInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = (ushort)Telvodex2CommandId.GetDebugInfo;
        if (StatusId == 1)
        {
            _tarGzFile = sectionCollection[XnpWordSize.Word8].Data;
        }
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetDebugInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
