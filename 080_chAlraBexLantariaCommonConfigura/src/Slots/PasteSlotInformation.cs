namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class PasteSlotInformation<T> : PasteTargetInformation<T>
    {
        public ISlot Slot { get; }

        public ICopyableTarget<T> Target { get; }

        public PasteSlotInformation(T referenceOwnerRootNode, ICopyable<T> parent, ISlot slot)
            : base(referenceOwnerRootNode, parent)
        {
            Slot = slot;
        }

        public PasteSlotInformation(ICopyableTarget<T> parent, ISlot slot)
            : this(parent is T referenceOwnerRootNode ? referenceOwnerRootNode : default, parent as ICopyable<T>, slot)
        {
            Target = parent;
        }
    }
}
