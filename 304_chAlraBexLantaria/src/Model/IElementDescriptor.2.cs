namespace ch.AlraBex.Lantaria.Model
{
    /// <summary>
    /// Display name and image for an element.
    /// </summary>
    public interface IElementDescriptor
    {
        string Name { get; }
        Uri Image { get; }
    }
}
