using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   ///    Dynamic data itme interface
   /// </summary>
   public interface ILantariaDynamicDataItem: ILantariaDataItem, ILantariaItem
   {
      /// <summary>
      ///    Current date item sampling settings
      /// </summary>
      ISamplingSettings SamplingSettings { get; }
   }
}
