/*
 * Exposes the compression options of a copy destination.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface ICompressibleDestination
   {
      CompressionOptions CompressionOptions { get; }
   }
}
