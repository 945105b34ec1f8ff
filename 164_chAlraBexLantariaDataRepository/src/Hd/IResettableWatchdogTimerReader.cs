/*
 * Lets a reader offer one call to reset its watchdog timer.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IResettableWatchdogTimerReader
    {
        void ResetWatchdogTimer();
    }
}
