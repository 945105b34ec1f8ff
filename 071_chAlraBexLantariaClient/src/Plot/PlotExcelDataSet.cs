using System.ComponentModel;
using System.Data;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotExcelDataSet : DataSet
    {
        public PlotExcelDataSet()
        {
            DataSetName = "PlotExcelDataSet";
            Series = new DataTable("Series");
            Data = new DataTable("Data");
            Tables.Add(Series);
            Tables.Add(Data);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataTable Series { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataTable Data { get; }
    }
}
