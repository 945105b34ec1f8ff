using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.Data
{
    public abstract class Item
    {
        public abstract ILantariaDataEntityIdentifier Parent { get; }
    }
}
