/*
 * Identifies a data-reduction kind by a Guid type.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement.Common.DataReduction
{
   public interface IDataReductionDescriptor
   {
      Guid Type { get; }
   }
}
