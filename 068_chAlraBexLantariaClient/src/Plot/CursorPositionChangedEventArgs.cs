/*
 * Event data listing the axes whose cursor position changed; at least one axis is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   public class CursorPositionChangedEventArgs : EventArgs
   {
      public CursorPositionChangedEventArgs(IEnumerable<AxisId> axisIds)
      {
         // Null becomes an empty array, so the length check rejects null and empty input alike.
         AxisIds = axisIds?.ToArray() ?? Array.Empty<AxisId>();
         if (AxisIds.Length == 0)
         {
            throw new ArgumentException($"{nameof(AxisIds)} should not be empty or null");
         }
      }

      public AxisId[] AxisIds { get; }
   }
}
