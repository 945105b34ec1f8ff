namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public sealed class GuidKey : IEquatable<GuidKey>
    {
        public GuidKey(Guid id, int revision)
        {
            Id = id;
            Revision = revision;
        }

        public Guid Id { get; }

        public int Revision { get; }

        public bool Equals(GuidKey other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return Id == other.Id && Revision == other.Revision;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidKey);
        }

        public override int GetHashCode()
        {
            return (Id.GetHashCode() * 397) ^ Revision;
        }

        public override string ToString()
        {
            return Id + ":" + Revision;
        }
    }
}
