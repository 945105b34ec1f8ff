/*
 * Holds the main service port; as a const, callers embed its value at compile time.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public static class XmcPortNumber
    {
        public const int MAIN_SERVICE = 30740;
    }
}
