/*
 * Turns a state value into two flags by comparing it with the three known sensor bypass states;
 * any other state makes construction throw.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers
{

    public struct SensorBypassStatus
    {

        public bool IsBypassed { get; private set; }

        public bool IsUnknown { get; private set; }

        /// <summary>
        /// this() starts both flags at false, so each branch sets only the flag it changes, and
        /// NotBypassed leaves both false.
        /// </summary>
        public SensorBypassStatus(LantariaStateValue status) : this()
        {
            if (status.Equals(DmsStatesDefinitionProvider.SensorBypassStatus.NotBypassed))
            {
                IsBypassed = false;
            }
            else if (status.Equals(DmsStatesDefinitionProvider.SensorBypassStatus.Bypassed))
            {
                IsBypassed = true;
            }
            else if (status.Equals(DmsStatesDefinitionProvider.SensorBypassStatus.Unknown))
            {
                // IsBypassed stays false here, so callers should check IsUnknown before relying on
                // IsBypassed.
                IsUnknown = true;
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }
    }
}
