/*
 * Options for states files: a maximum file size and an insert-as-update flag.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdStatesFileOptions
    {
        int MaximumFileSizeInBytes { get; set; }
        bool SupportInsertAsUpdate { get; set; }
    }
}
