/*
 * Holds settable states-file options: a maximum file size and an insert-as-update switch that
 * starts false.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdStatesFileOptions : IHdStatesFileOptions
    {
        /// <summary>
        /// 10 * 1024 * 1024 is 10,485,760 bytes, applied by the parameterless constructor.
        /// </summary>
        private const int DEFAULT_MAXIMUM_FILE_SIZE_IN_BYTES = 10 * 1024 * 1024;

        public int MaximumFileSizeInBytes { get; set; }

        public bool SupportInsertAsUpdate { get; set; }

        public HdStatesFileOptions()
            : this(HdStatesFileOptions.DEFAULT_MAXIMUM_FILE_SIZE_IN_BYTES)
        {
        }

        public HdStatesFileOptions(int maximumFileSizeInBytes)
        {
            this.MaximumFileSizeInBytes = maximumFileSizeInBytes;
        }
    }
}
