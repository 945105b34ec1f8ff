using System.Data;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract partial class BasePlotExcelReport
    {
        internal DataTable DataTable => DataSet.Data;
    }
}
