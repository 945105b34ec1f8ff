/*
 * Keeps a process-wide list of processing block controller factories and asks them in turn to
 * create a controller for a processing block.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public static class ProcessingBlockControllersProvider
    {
        public static void RegisterProcessingBlockControllerFactory(IProcessingBlockControllerFactory processingBlockBlockControllerFactory)
        {
            m_processingBlockControllerFactories.Add(processingBlockBlockControllerFactory);
        }

        public static bool TryGetProcessingBlockController(ProcessingBlock processingBlock, out IProcessingBlockController processingBlockBlockController)
        {           
            // Factories are tried in registration order, and the first successful
            // TryCreateProcessingBlockController supplies the controller through its out
            // parameter. If the list is empty or none succeeds, the out value is set to null and
            // false is returned.
            foreach (var processingBlockControllerFactory in m_processingBlockControllerFactories)
            {
                if (processingBlockControllerFactory.TryCreateProcessingBlockController(processingBlock, out processingBlockBlockController))
                {
                    return true;
                }
            }

            processingBlockBlockController = null;
            return false;
        }

        private static readonly List<IProcessingBlockControllerFactory> m_processingBlockControllerFactories = new List<IProcessingBlockControllerFactory>();
    }
}
