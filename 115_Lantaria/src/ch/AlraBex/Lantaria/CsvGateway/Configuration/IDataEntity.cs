/*
 * Defines the scalar and vector entity kinds and a factory that builds an entity from a
 * configuration reader.
 */
namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public enum CsvGatewayDataEntityType
    {
        Scalar,
        Vector
    }

    public interface IDataEntityFactory
    {
        CsvGatewayDataEntity CreateDateEntity(CsvGatewayConfigurationCsvReader reader);
    }
}
