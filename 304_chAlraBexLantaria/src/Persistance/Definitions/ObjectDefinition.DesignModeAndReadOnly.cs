namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public bool IsDesignModeOnly { get; protected set; }

        public bool IsReadOnly { get; protected set; }
    }
}
