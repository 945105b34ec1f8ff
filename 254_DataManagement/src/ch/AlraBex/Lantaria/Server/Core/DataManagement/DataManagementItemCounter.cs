/*
 * A plain mutable value type holding two integer tallies; copies count independently.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal struct DataManagementItemCounter
    {
        public int Affected;
        public int Processed;
    }
}
