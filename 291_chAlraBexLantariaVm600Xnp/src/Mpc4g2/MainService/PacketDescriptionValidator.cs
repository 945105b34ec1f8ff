/*
 * Base for named validators: Initialize builds an XnpMpc4g2GenericDataParser from packet
 * description text and validates its configuration at once.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public abstract class PacketDescriptionValidator
    {
        public XnpMpc4g2GenericDataParser Parser { get; private set; }

        public virtual void Initialize(string packetDescription)
        {
            Parser = new XnpMpc4g2GenericDataParser(packetDescription);
            // Parser is assigned before validation, so it keeps the new parser even if validation
            // throws.
            Parser.ValidateConfiguration();
        }
        public abstract string Name { get; }
    }
}
