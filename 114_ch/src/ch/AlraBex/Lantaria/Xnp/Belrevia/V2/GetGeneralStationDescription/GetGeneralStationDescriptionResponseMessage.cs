using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2.GetGeneralStationDescription;

public class GetGeneralStationDescriptionResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    public byte[] FileContent { get; }

    public GetGeneralStationDescriptionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = (ushort)Telvodex2CommandId.GetGeneralStationDescription;

        if (StatusId == STATUS_OK && Sections.Contains(XnpWordSize.Word8))
        {
            FileContent = Sections[XnpWordSize.Word8].Data;
        }
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetGeneralStationDescriptionResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
