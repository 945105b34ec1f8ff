namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public bool ValidateForNull { get; protected set; }
    }
}
