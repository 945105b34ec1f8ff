/*
 * Holds the maximum size of an HD events file, defaulting to 1024 * 1024 * 10 = 10,485,760 bytes
 * unless another value is given.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdEventsFileOptions : IHdEventsFileOptions
    {
        private const int DEFAULT_MAXIMUM_FILE_SIZE_IN_BYTES = 1024 * 1024 * 10;

        public int MaximumFileSizeInBytes
        {
            get;
            set;
        }

        public HdEventsFileOptions() : this(DEFAULT_MAXIMUM_FILE_SIZE_IN_BYTES)
        {
        }

        public HdEventsFileOptions(int maximumFileSizeInBytes)
        {
            MaximumFileSizeInBytes = maximumFileSizeInBytes;
        }
    }
}
