/*
 * Three modes for value cache lookups: Exact, Nearest and Interpolated.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   public enum ValueCacheGetMode
   {
      Exact,
      Nearest,
      Interpolated
   }
}
