namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public bool IsXmlIdReference
        {
            get => !IsOwned;
            set => IsOwned = !value;
        }
    }
}
