/*
 * Builds an alarm bypass channel mask by OR-ing one flag for each enabled channel, four dynamic
 * and two auxiliary, into a value that starts empty.
 */
using System;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ReadBack
{
   /// <summary>
   /// Provides methods to generate or transform the <see cref="Mpc4g2AlarmBypassChannelIdMask"/> enumeration.
   /// </summary>
   public class Mpc4g2AlarmBypassChannelIdMaskHelper
   {
      ///<summary>
      /// Converts all supported parameters into a <see cref="Mpc4g2AlarmBypassChannelIdMask"/> mask.
      ///</summary>
      public static Mpc4g2AlarmBypassChannelIdMask GetMask(
         Boolean dynChannel0,
         Boolean dynChannel1,
         Boolean dynChannel2,
         Boolean dynChannel3,
         Boolean auxChannel0,
         Boolean auxChannel1)
      {

         // Starting from zero means the mask is 0 when every argument is false. With dynChannel0
         // and auxChannel1 true, it is DynamicChannel0 | AuxiliaryChannel1. Each true argument
         // adds its own flag, and none clears another.
         var retVal = (Mpc4g2AlarmBypassChannelIdMask)0;

         if (dynChannel0)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.DynamicChannel0;
         }

         if (dynChannel1)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.DynamicChannel1;
         }

         if (dynChannel2)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.DynamicChannel2;
         }

         if (dynChannel3)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.DynamicChannel3;
         }

         if (auxChannel0)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.AuxiliaryChannel0;
         }

         if (auxChannel1)
         {
            retVal |= Mpc4g2AlarmBypassChannelIdMask.AuxiliaryChannel1;
         }

         return retVal;
      }
   }
}
