/*
 * Exposes when the next job is due and a void method, which callers cannot await, to run it.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal interface IDataManagementJobScheduler
    {
        DateTime NextJobExecutionTime { get; }
        void RunNextJobAsync();
    }
}
