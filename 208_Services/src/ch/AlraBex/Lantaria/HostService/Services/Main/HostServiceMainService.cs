/*
 * Answers version queries for the host service: each method passes its own name and a lambda to
 * ExecuteServerMethodSafely from the Communication.Service base class, and the lambda builds the
 * reply.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.HostService;

namespace ch.AlraBex.Lantaria.HostService.Services.Main
{
    public class HostServiceMainService : Communication.Service, IHostServiceMainService
    {
        public GetInformalVersionReply GetInformalVersion()
        {
            return ExecuteServerMethodSafely(
                nameof(GetInformalVersion), () =>
                {
                    // The finally block writes the second debug entry even when reading the
                    // version or building the reply throws.
                    try
                    {
                        _logger.Debug("Requested informational version from the host service");
                        return new GetInformalVersionReply(LantariaEnvironment.Instance.InformationalVersion);
                    }
                    finally
                    {
                        _logger.Debug("The informational version has been send to the caller");
                    }
                });
        }

        public GetInterfaceVersionReply GetInterfaceVersion()
        {
            return ExecuteServerMethodSafely(
                nameof(GetInterfaceVersion), () =>
                {
                    // Reports the interface version fixed in CommunicationConstants, not the
                    // running build's informational version.
                    return new GetInterfaceVersionReply(CommunicationConstants.CurrentHostServiceVersion);
                });
        }

        public void Hello()
        {
        }

        /// <summary>
        /// One static logger, shared by every instance of this service.
        /// </summary>
        private static readonly Logger _logger =
            ch.AlraBex.Lantaria.LoggerProvider.GetLogger(nameof(HostServiceMainService));
    }
}
