namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class ConfigurationTreeNodeType
    {
        public Guid Id { get; private set; }

        public ConfigurationTreeNodeType(Guid id)
        {
            Id = id;
        }
    }
}
