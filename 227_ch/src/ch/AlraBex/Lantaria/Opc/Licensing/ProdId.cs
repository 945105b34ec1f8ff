namespace ch.AlraBex.Lantaria.Opc.Licensing
{
    internal static class ProdId
    {
        public const string NoneText = "None";
    }
}
