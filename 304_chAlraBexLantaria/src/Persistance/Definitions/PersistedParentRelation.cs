using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public class PersistedParentRelation
    {
        private readonly Func<object, object> _getContainer;
        private readonly Func<object, object> _createContainerEntry;
        private readonly Func<object, object> _getEntryType;

        public Type ParentType { get; private set; }

        public Type ChildType { get; private set; }

        public PersistedParentRelation(Type parentType, Type childType, Func<object, object> getContainer, Func<object, object> createContainerEntry, Func<object, object> getEntryType)
        {
            ParentType = parentType;
            ChildType = childType;
            _getContainer = getContainer;
            _createContainerEntry = createContainerEntry;
            _getEntryType = getEntryType;
        }

        public object GetContainer(object parent)
        {
            return _getContainer(parent);
        }

        public object CreateContainerEntry(object child)
        {
            return _createContainerEntry(child);
        }

        public object GetEntryType(object parent)
        {
            return _getEntryType(parent);
        }
    }
}
