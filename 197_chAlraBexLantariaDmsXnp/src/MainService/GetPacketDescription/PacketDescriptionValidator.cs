namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription
{
    /// <summary>
    /// Base class for any packet description validator.
    /// </summary>
    public abstract class PacketDescriptionValidator
    {
        /// <summary>
        /// Gets the name of the validator to used to trace.
        /// </summary>
        /// <value>
        /// The name of the validator.
        /// </value>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the parser to used to validate the packet description.
        /// </summary>
        /// <value>
        /// The parser.
        /// </value>
        public XnpDmsGenericDataParser Parser { get; private set; }

        /// <summary>
        /// Initializes the specified packet description.
        /// </summary>
        /// <param name="packetDescription">The packet description string.</param>
        public virtual void Initialize(string packetDescription)
        {
            // The parser is stored before validation, so it stays set even when validation throws.
            this.Parser = new XnpDmsGenericDataParser(packetDescription);

            // Check that the configuration can be parsed properly.
            this.Parser.ValidateConfiguration();
        }
    }
}
