namespace ch.AlraBex.Lantaria.Xnp
{
    public abstract partial class GenericDataParser
    {
        public const string SourceId = "SourceId";
    }
}
