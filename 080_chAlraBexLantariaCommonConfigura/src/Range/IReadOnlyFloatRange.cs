namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    public interface IReadOnlyFloatRange : IReadOnlyRange<float>
    {
        IReadOnlyFloatRange ReadOnlyRange { get; }
    }
}
