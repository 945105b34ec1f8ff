namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class ExceptionStrings
    {
        public const string REFERENCE = "reference";
        public const string REF_WRONG = "The reference does not belong to the entity of this builder.";
        public const string BASE_ADDRESS_NOT_IN_0_1_RANGE = "The packet description could not be processed: a base address is not in the range 0 to 1.";
        public const string DRIVER_SCALAR_BUILDER_REFERENCES_NULL = "references";
        public const string DRIVER_SCALAR_BUILDER_NOT_ONE_REFERENCE = "A scalar builder needs exactly one reference.";
        public const string DRIVER_SCALER_BUILDER_SCALAR_NULL = "entity";
        public const string DRIVER_DC_BUILDER_REFERENCES_NULL = "references";
        public const string DRIVER_DC_BUILDER_NOT_ONE_REFERENCE = "A DC builder needs exactly one reference.";
        public const string DRIVER_DC_BUILDER_SCALAR_NULL = "entity";
        public const string DRIVER_DC_BUILDER_EXTRACTION = "The extraction of the entity is not a DC extraction.";
        public const string DRIVER_DC_BUILDER_PROCESSING_BLOCK = "The processing block of the DC extraction is not a dynamic processing block.";
        public const string DRIVERS_DC_BUILDER_BUG_CHECK_PROCESSING_BLOCK_TYPE = "The processing block type of the DC extraction is not supported.";
        public const string DRIVER_VECTOR_BUILDER_REFERENCES_NULL = "references";
        public const string DRIVER_VECTOR_BUILDER_TWO_REFERENCES = "A vector builder needs exactly two references.";
        public const string DRIVER_VECTOR_BUILDER_SCALAR_NULL = "entity";
        public const string DRIVER_VECTOR_BUILDER_REFERENCES_NOT_IN_CONTEXT = "The reference is not one of the references of the vector builder.";
        public const string DRIVER_FREQUENCY_LINE_BUILDER_REFERENCES_NULL = "references";
        public const string DRIVER_FREQUENCY_LINE_BUILDER_TWO_REFERENCES = "A frequency line builder needs exactly two references.";
        public const string DRIVER_FREQUENCY_LINE_BUILDER_SCALAR_NULL = "entity";
        public const string DRIVER_FREQUENCY_LINE_BUILDER_REFERENCES_NOT_IN_CONTEXT = "The reference is not one of the references of the frequency line builder.";
        public const string DRIVER_PHASOR_BUILDER_REFERENCES_NULL = "references";
        public const string DRIVER_PHASOR_BUILDER_THREE_REFERENCES = "A phasor builder needs exactly three references.";
        public const string DRIVER_PHASOR_BUILDER_REFERENCES_NOT_IN_CONTEXT = "The reference is not one of the references of the phasor builder.";
    }
}
