/*
 * Adds an image URI to the element descriptor.
 */
namespace ch.AlraBex.Lantaria.Model
{
    public partial interface IElementDescriptor
    {
        Uri Image { get; }
    }
}
