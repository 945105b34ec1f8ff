namespace ch.AlraBex.Lantaria.Dms.Xnp.Common
{
    public static partial class Helper
    {
        private const string ATTR_NAME_ID = "ConfigId";
    }
}
