/*
 * Holds the constant 30740 as the main service port number.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public static class XmxPortNumber
    {
        public const int MAIN_SERVICE = 30740;
    }
}
