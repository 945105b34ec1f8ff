namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
    public interface IDsiCommandsDocumentController : IDsiStatusDocumentController
    {
        void EnableTripMultiply();

        void DisableTripMultiply();

        void EnableAlarmBypass();

        void DisableAlarmBypass();

        void AlarmReset();

        void EnableSensorBypass(byte channelId);

        void DisableSensorBypass(byte channelId);
    }
}
