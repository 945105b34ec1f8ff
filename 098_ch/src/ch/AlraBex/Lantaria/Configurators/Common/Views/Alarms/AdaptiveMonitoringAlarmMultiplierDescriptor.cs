namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
   public class AdaptiveMonitoringAlarmMultiplierDescriptor
   {
      private readonly bool _tripMultiplierEnabled;
      private readonly bool _adaptiveMonitoringEnabled;

      public string ImagePath { get; }

      public string Text { get; }

      public AdaptiveMonitoringAlarmMultiplierDescriptor(string imagePath, string text, bool tripMultiplierEnabled, bool adaptiveMonitoringEnabled)
      {
         ImagePath = imagePath;
         Text = text;
         _tripMultiplierEnabled = tripMultiplierEnabled;
         _adaptiveMonitoringEnabled = adaptiveMonitoringEnabled;
      }

      public bool IsApplicable(bool tripMultiplierEnabled, bool adaptiveMonitoringEnabled)
      {
         return _tripMultiplierEnabled == tripMultiplierEnabled && _adaptiveMonitoringEnabled == adaptiveMonitoringEnabled;
      }
   }
}
