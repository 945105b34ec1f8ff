namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// A node with two input channels (X and Y).
    /// </summary>
    public interface IDualChannel : IMultiChannel
    {
    }
}
