/*
 * Tells whether a copy job was started automatically or manually.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public enum CopyJobTriggerType
   {
      Automatic = 0,
      Manual = 1,
   }
}
