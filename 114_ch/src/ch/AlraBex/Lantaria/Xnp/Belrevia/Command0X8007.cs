/*
 * Holds a command-0x8007 message, and CreateMessage wraps a given status byte and section
 * collection in it.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia;

internal class Command0X8007 : TelvodexXnpBase
{
    private Command0X8007(byte statusId, XnpSectionCollection sections)
        : this()
    {
        // The call to this() has already set the command id, and the status and sections are then
        // kept as given, with no check.
        Sections   = sections;
        StatusId = statusId;
    }

    public Command0X8007() :
        base()
    {
        CommandResponseId = 0x8007;
    }

    public static V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
    {
        return new Command0X8007(statusId, sectionCollection);
    }
}
