namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// A node with four input channels and the dual channels built on them.
    /// </summary>
    public interface IQuadChannel : IMultiChannel
    {
    }
}
