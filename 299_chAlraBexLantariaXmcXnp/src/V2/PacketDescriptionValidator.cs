/*
 * Base for validators of a packet description. Initialize parses the text into Parser and
 * validates it, so Parser stays null until Initialize has run. Subclasses supply Name.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2.PacketDescription;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public abstract class PacketDescriptionValidator
{
    public XnpXmc16GenericDataParser Parser
    {
        get;
        private set;
    }

    public virtual void Initialize(string packetDescription)
    {
        this.Parser = new XnpXmc16GenericDataParser(packetDescription);
        this.Parser.ValidateConfiguration();
    }
    public abstract string Name { get; }
}
