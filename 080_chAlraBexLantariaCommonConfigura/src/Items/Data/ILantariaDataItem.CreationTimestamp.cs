using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   public partial interface ILantariaDataItem
   {
      DateTime CreationTimestamp { get; set; }
   }
}
