namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class SlotDescriptor
    {
        private readonly Func<int, string> _nameBuilder;
        private readonly Func<int, string> _shortNameBuilder;

        public ConfigurationNodeType NodeType { get; }

        public string TypeShortName { get; }

        public bool IsNameShortName { get; }

        public SlotDescriptor(ConfigurationNodeType nodeType, Func<int, string> nameBuilder, Func<int, string> shortNameBuilder = null, string typeShortName = null, bool isNameShortName = false)
        {
            NodeType = nodeType;
            _nameBuilder = nameBuilder;
            _shortNameBuilder = shortNameBuilder;
            TypeShortName = typeShortName;
            IsNameShortName = isNameShortName;
        }

        public string BuildSlotName(int index)
        {
            return _nameBuilder?.Invoke(index);
        }

        public string BuildShortSlotName(int index)
        {
            if (IsNameShortName || _shortNameBuilder == null)
            {
                return BuildSlotName(index);
            }
            return _shortNameBuilder(index);
        }
    }
}
