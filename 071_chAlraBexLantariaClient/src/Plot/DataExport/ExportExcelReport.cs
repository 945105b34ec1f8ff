using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    public class ExportExcelReport : XtraReport
    {
        private readonly DataTable m_data = new DataTable("Data");
        private readonly XRTable m_pathTable = new XRTable();
        private readonly XRTableRow m_headerPathRow = new XRTableRow();
        private readonly XRTableRow m_headerDimensionRow = new XRTableRow();
        private readonly XRTableRow m_headerUnitRow = new XRTableRow();
        private readonly XRTableRow m_dataRow = new XRTableRow();

        public ExportExcelReport()
        {
            XRTable separatorTable = new XRTable();
            separatorTable.Rows.Add(new XRTableRow());
            XRTable headerTable = new XRTable();
            headerTable.Rows.AddRange(new[] { m_headerPathRow, m_headerDimensionRow, m_headerUnitRow });
            ReportHeaderBand headerBand = new ReportHeaderBand();
            headerBand.Controls.AddRange(new XRControl[] { m_pathTable, separatorTable, headerTable });

            XRTable dataTable = new XRTable();
            dataTable.Rows.Add(m_dataRow);
            DetailBand detailBand = new DetailBand();
            detailBand.Controls.Add(dataTable);
            DetailReportBand detailReportBand = new DetailReportBand { DataSource = m_data, DataMember = m_data.TableName };
            detailReportBand.Bands.Add(detailBand);

            Bands.Add(headerBand);
            Bands.Add(detailReportBand);
        }

        public IEnumerable<DataColumn> DataColumns => m_data.Columns.Cast<DataColumn>();

        public void BeginEdit()
        {
            m_data.BeginLoadData();
        }

        public void EndEdit()
        {
            m_data.EndLoadData();
        }

        public void AddPath(string path)
        {
            XRTableRow row = new XRTableRow();
            row.Cells.Add(new XRTableCell { Text = path });
            m_pathTable.Rows.Add(row);
        }

        public void AddDataColumn(string path, string dimension, string unit, string name, Type type)
        {
            DataColumn column = m_data.Columns.Add(name, type);
            column.Caption = name;
            m_headerPathRow.Cells.Add(new XRTableCell { Text = path, TextAlignment = TextAlignment.MiddleCenter });
            m_headerDimensionRow.Cells.Add(new XRTableCell { Text = dimension, TextAlignment = TextAlignment.MiddleCenter });
            m_headerUnitRow.Cells.Add(new XRTableCell { Text = unit, TextAlignment = TextAlignment.MiddleCenter });
            XRTableCell cell = new XRTableCell();
            cell.DataBindings.Add(new XRBinding("Text", null, String.Format("{0}.{1}", m_data.TableName, name)));
            m_dataRow.Cells.Add(cell);
        }

        public void AddDataRow(object[] values)
        {
            m_data.Rows.Add(values.Select(v => v ?? DBNull.Value).ToArray());
        }
    }
}
