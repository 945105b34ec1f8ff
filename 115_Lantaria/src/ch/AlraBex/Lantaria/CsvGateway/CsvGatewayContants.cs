/*
 * Holds shared name placeholders and the Amplitude, Phase, Speed and Quality prefixes used across
 * the CSV gateway.
 */
namespace ch.AlraBex.Lantaria.CsvGateway
{
    public static class CsvGatewayContants
    {
        public const string DATA_ENTITY_NAME_PLACEHOLDER = @"<Data entity name>";
        public const string PROCESSING_BLOCK_NAME_PLACEHOLDER = @"<Processing block name>";
        public const string AMPLITUDE_PREFIX = @"Amplitude";
        public const string PHASE_PREFIX = @"Phase";
        public const string SPEED_PREFIX = @"Speed";
        public const string QUALITY_PREFIX = @"Quality";
    }
}
