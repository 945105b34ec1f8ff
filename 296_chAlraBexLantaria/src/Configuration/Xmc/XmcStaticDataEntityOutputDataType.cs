/*
 * Enumerates the output data types of a static data entity, with values 0 through 3.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcStaticDataEntityOutputDataType
    {
        Magnitude,
        Phase,
        Integer = 2,
        Real = 3
    }
}
