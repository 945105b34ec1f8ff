using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    public interface IDataManagementRunnableJobExecution : IDataManagementJobExecution
    {
        void Run();
    }
}
