/*
 * Takes commands one at a time, can say whether more commands can be added, and has an
 * AllCommandsProcessed event.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    public interface ISeriesDataProviderCommandConsumer
    {
        #region Events

        event EventHandler<EventArgs> AllCommandsProcessed;

        #endregion

        #region Public Methods

        bool CanAddCommands();

        void HandleNewCommand(ICommand newCommand);

        #endregion
    }
}
