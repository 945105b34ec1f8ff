namespace ch.AlraBex.Lantaria.Standard.Vm600
{
    public static class PackageConstants
    {
        public const string PackageIdentifier = "ch.AlraBex.Lantaria.Standard.Vm600.Package";
    }
}
