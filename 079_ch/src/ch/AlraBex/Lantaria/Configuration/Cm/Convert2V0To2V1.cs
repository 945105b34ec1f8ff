namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    internal partial class Convert2V0To2V1
    {
        public Convert2V0To2V1()
            : base(CmGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), DoUpdate)
        {
        }
    }
}
