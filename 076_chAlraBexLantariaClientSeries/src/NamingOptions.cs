/*
 * Choice between naming everything and naming by point or processing block.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum NamingOptions
    {
        All,

        PointOrProcessingBlock
    }
}
