/*
 * Options for events files, holding only a maximum file size in bytes.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdEventsFileOptions
    {
        int MaximumFileSizeInBytes { get; set; }
    }
}
