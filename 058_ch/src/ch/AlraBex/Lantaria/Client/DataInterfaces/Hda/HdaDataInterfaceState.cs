/*
 * Wraps a states reader and keeps the last item read in CurrentItem. An exception from the inner
 * reader is logged and reported as a failed read, so to the caller end of data and a read error
 * look the same, and both clear CurrentItem. Disposing the wrapper disposes the inner reader.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    internal class HdaDataInterfaceState : IDataInterfaceStatesReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdaDataInterfaceState));

        private readonly IStatesReader m_statesReader;

        public ILantariaStateItem CurrentItem { get; private set; }

        public HdaDataInterfaceState(IStatesReader statesReader)
        {
            m_statesReader = statesReader ?? throw new ArgumentNullException(nameof(statesReader));
        }

        public bool TryRead(out ILantariaStateItem stateItem)
        {
            try
            {
                if (m_statesReader.TryRead(out stateItem))
                {
                    CurrentItem = stateItem;
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                stateItem = null;
            }

            CurrentItem = null;
            return false;
        }

        public void Dispose()
        {
            m_statesReader.Dispose();
        }
    }
}
