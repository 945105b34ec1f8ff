namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class ObjectDefinition<T, TU>
    {
        public bool IsXmlIdReference
        {
            get => !IsOwned;
            set => IsOwned = !value;
        }

        public bool CombineWithOwner { get; private set; }

        public ObjectDefinition<T, TU> SetCombineWithOwner(bool combineWithOwner)
        {
            CombineWithOwner = combineWithOwner;
            return this;
        }
    }
}
