using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.Server.Common.Utils
{
    /// <summary>
    /// Extensions for objects of type <see cref="IDataConsumerEntityController"/>
    /// </summary>
    public static class DataConsumerEntityControllerExtensions
    {
        /// <summary>
        /// Applies the <see cref="PreLoggingInformation"/> received from the notification <see cref="IDataConsumerEntityController.DataConsumptionPrepared"/>.
        /// </summary>
        /// <param name="controller">The controller whose information will be applied.</param>
        /// <param name="preLoggingInformation">The information from the notification <see cref="IDataConsumerEntityController.DataConsumptionPrepared"/>.</param>
        public static void ApplyPrePostLoggingInformation(this IDataConsumerEntityController controller, PreLoggingInformation preLoggingInformation)
        {
            // Here target is the post-processing component
            if (controller is IDataConsumerDataEntityController consumerDataEntityController)
            {
                // Applied only to data entity controllers; any other controller type is left
                // unchanged.
                consumerDataEntityController.IsUsed = true;
                // The consumer asks for the data rate the logger reported, so the post-processing
                // component receives data at that same rate.
                consumerDataEntityController.RequiredUpdateRate = preLoggingInformation.DataRate;
            }
        }
    }
}
