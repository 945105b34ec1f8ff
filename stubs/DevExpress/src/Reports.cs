// Stand-in for DevExpress.XtraReports.UI: a report of bands holding tables, laid out into rows of cells and written as CSV or XLSX
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	public class XRControlStyle
	{
		public bool UseFont { get; set; }

		public bool UseForeColor { get; set; }

		public bool UseBackColor { get; set; }

		public bool UseTextAlignment { get; set; }
	}

	public class XRBinding
	{
		public XRBinding(string propertyName, object dataSource, string dataMember)
		{
			PropertyName = propertyName;
			DataSource = dataSource;
			DataMember = dataMember;
		}

		public string PropertyName { get; }

		public object DataSource { get; }

		public string DataMember { get; }
	}

	public class XRBindingCollection : List<XRBinding>
	{
	}

	public class XRControlCollection : List<XRControl>
	{
	}

	public class XRControl : Component
	{
		public string Name { get; set; }

		public virtual string Text { get; set; } = string.Empty;

		public Font Font { get; set; }

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }

		public TextAlignment TextAlignment { get; set; }

		public BorderSide Borders { get; set; }

		public PaddingInfo Padding { get; set; }

		public PointFloat LocationFloat { get; set; }

		public SizeF SizeF { get; set; }

		public float WidthF
		{
			get { return SizeF.Width; }
			set { SizeF = new SizeF(value, SizeF.Height); }
		}

		public virtual float HeightF
		{
			get { return SizeF.Height; }
			set { SizeF = new SizeF(SizeF.Width, value); }
		}

		public int Width
		{
			get { return (int)Math.Round(WidthF); }
			set { WidthF = value; }
		}

		public bool CanGrow { get; set; } = true;

		public XRControlStyle StylePriority { get; } = new XRControlStyle();

		public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

		public XRControlCollection Controls { get; } = new XRControlCollection();
	}

	public class XRTableCell : XRControl
	{
		public double Weight { get; set; } = 1;
	}

	public class XRTableCellCollection : List<XRTableCell>
	{
	}

	public class XRTableRow : XRControl
	{
		public double Weight { get; set; } = 1;

		public XRTableCellCollection Cells { get; } = new XRTableCellCollection();
	}

	public class XRTableRowCollection : List<XRTableRow>
	{
	}

	public class XRTable : XRControl, ISupportInitialize
	{
		private const float DefaultRowHeight = 25F;

		private bool m_heightSet;

		public XRTableRowCollection Rows { get; } = new XRTableRowCollection();

		public override float HeightF
		{
			get { return m_heightSet ? base.HeightF : Rows.Count * DefaultRowHeight; }
			set
			{
				m_heightSet = true;
				base.HeightF = value;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public abstract class Band : XRControl
	{
		public bool Expanded { get; set; } = true;
	}

	public class BandCollection : List<Band>
	{
	}

	public class DetailBand : Band
	{
	}

	public class TopMarginBand : Band
	{
	}

	public class BottomMarginBand : Band
	{
	}

	public class ReportHeaderBand : Band
	{
	}

	public class ReportFooterBand : Band
	{
	}

	public class DetailReportBand : Band
	{
		public BandCollection Bands { get; } = new BandCollection();

		public string DataMember { get; set; }

		public object DataSource { get; set; }

		public int Level { get; set; }
	}

	public class XtraReport : Component, ISupportInitialize
	{
		private List<object[]> m_document;

		public BandCollection Bands { get; } = new BandCollection();

		public Font Font { get; set; }

		public string Version { get; set; }

		public string DataMember { get; set; }

		public object DataSource { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void CreateDocument(bool buildPagesInBackground)
		{
			m_document = BuildRows();
		}

		public void ExportToCsv(Stream stream, CsvExportOptions options)
		{
			options = options ?? new CsvExportOptions();
			List<object[]> rows = m_document ?? BuildRows();
			StreamWriter writer = new StreamWriter(stream, options.Encoding ?? Encoding.UTF8, 1024, true);
			foreach (object[] row in rows)
			{
				writer.WriteLine(string.Join(options.Separator, row.Select(v => CsvText(v, options))));
			}
			writer.Flush();
		}

		public void ExportToCsv(string path, CsvExportOptions options)
		{
			using (FileStream stream = File.Create(path))
			{
				ExportToCsv(stream, options);
			}
		}

		public void ExportToXlsx(string path, XlsxExportOptions options)
		{
			using (FileStream stream = File.Create(path))
			{
				ExportToXlsx(stream, options);
			}
		}

		public void ExportToXlsx(Stream stream, XlsxExportOptions options)
		{
			options = options ?? new XlsxExportOptions();
			List<object[]> rows = m_document ?? BuildRows();
			NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
			NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(options.SheetName) ? "Sheet" : options.SheetName);
			sheet.DisplayGridlines = options.ShowGridLines;
			NPOI.SS.UserModel.ICellStyle dateStyle = workbook.CreateCellStyle();
			dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss.000");
			for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
			{
				NPOI.SS.UserModel.IRow sheetRow = sheet.CreateRow(rowIndex);
				object[] row = rows[rowIndex];
				for (int columnIndex = 0; columnIndex < row.Length; columnIndex++)
				{
					object value = row[columnIndex];
					if (value == null || value is DBNull)
					{
						continue;
					}
					NPOI.SS.UserModel.ICell cell = sheetRow.CreateCell(columnIndex);
					if (options.TextExportMode == TextExportMode.Value && value is DateTime dateTime)
					{
						cell.SetCellValue(dateTime);
						cell.CellStyle = dateStyle;
					}
					else if (options.TextExportMode == TextExportMode.Value && value is IConvertible && !(value is string) && !(value is bool) && !(value is char) && !(value is Enum))
					{
						double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						if (double.IsNaN(number) || double.IsInfinity(number))
						{
							cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
						}
						else
						{
							cell.SetCellValue(number);
						}
					}
					else
					{
						cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
					}
				}
			}
			workbook.Write(stream);
		}

		private static string CsvText(object value, CsvExportOptions options)
		{
			string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
			if (options.QuoteStringsWithSeparators && !string.IsNullOrEmpty(options.Separator) && text.Contains(options.Separator))
			{
				text = "\"" + text.Replace("\"", "\"\"") + "\"";
			}
			return text;
		}

		private static int Order(Band band)
		{
			if (band is TopMarginBand)
			{
				return 0;
			}
			if (band is ReportHeaderBand)
			{
				return 1;
			}
			if (band is DetailBand)
			{
				return 2;
			}
			if (band is DetailReportBand)
			{
				return 3;
			}
			if (band is ReportFooterBand)
			{
				return 4;
			}
			return 5;
		}

		private List<object[]> BuildRows()
		{
			List<object[]> rows = new List<object[]>();
			IEnumerable<Band> bands = Bands.Select((b, i) => new { b, i })
				.OrderBy(x => Order(x.b)).ThenBy(x => (x.b as DetailReportBand)?.Level ?? 0).ThenBy(x => x.i).Select(x => x.b);
			foreach (Band band in bands)
			{
				WriteBand(band, null, rows);
			}
			return rows;
		}

		private static void WriteBand(Band band, DataRow dataRow, List<object[]> rows)
		{
			DetailReportBand detailReport = band as DetailReportBand;
			if (detailReport == null)
			{
				WriteControls(band.Controls, dataRow, rows);
				return;
			}
			List<Band> inner = detailReport.Bands.Concat(detailReport.Controls.OfType<Band>()).ToList();
			foreach (Band header in inner.OfType<ReportHeaderBand>())
			{
				WriteControls(header.Controls, null, rows);
			}
			DataTable table = GetTable(detailReport.DataSource, detailReport.DataMember);
			List<Band> details = inner.Where(b => !(b is ReportHeaderBand) && !(b is ReportFooterBand)).ToList();
			if (table == null)
			{
				foreach (Band detail in details)
				{
					WriteBand(detail, null, rows);
				}
			}
			else
			{
				foreach (DataRow row in table.Rows)
				{
					foreach (Band detail in details)
					{
						WriteBand(detail, row, rows);
					}
				}
			}
			foreach (Band footer in inner.OfType<ReportFooterBand>())
			{
				WriteControls(footer.Controls, null, rows);
			}
		}

		private static DataTable GetTable(object dataSource, string dataMember)
		{
			if (dataSource is DataTable dataTable)
			{
				return dataTable;
			}
			if (dataSource is DataSet dataSet && !string.IsNullOrEmpty(dataMember) && dataSet.Tables.Contains(dataMember))
			{
				return dataSet.Tables[dataMember];
			}
			return null;
		}

		private static void WriteControls(IEnumerable<XRControl> controls, DataRow dataRow, List<object[]> rows)
		{
			foreach (XRControl control in controls)
			{
				if (control is Band band)
				{
					WriteBand(band, dataRow, rows);
				}
				else if (control is XRTable table)
				{
					foreach (XRTableRow tableRow in table.Rows)
					{
						rows.Add(tableRow.Cells.Select(c => CellValue(c, dataRow)).ToArray());
					}
				}
				else
				{
					rows.Add(new object[] { CellValue(control, dataRow) });
				}
			}
		}

		private static object CellValue(XRControl control, DataRow dataRow)
		{
			XRBinding binding = control.DataBindings.FirstOrDefault(b => b.PropertyName == "Text");
			if (binding == null || dataRow == null || binding.DataMember == null)
			{
				return control.Text;
			}
			string member = binding.DataMember;
			string tablePrefix = dataRow.Table.TableName + ".";
			if (member.StartsWith(tablePrefix, StringComparison.Ordinal))
			{
				member = member.Substring(tablePrefix.Length);
			}
			DataColumn column = dataRow.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => c.Caption == member || c.ColumnName == member);
			return column == null ? null : dataRow[column];
		}
	}
}

namespace DevExpress.XtraPrinting
{
	public enum TextAlignment
	{
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024
	}

	public enum TextExportMode
	{
		Value,
		Text
	}

	public enum XlsxExportMode
	{
		SingleFile,
		SingleFilePageByPage,
		DifferentFiles
	}

	public enum EncodingType
	{
		Default,
		ASCII,
		Unicode,
		BigEndianUnicode,
		UTF7,
		UTF8,
		UTF32
	}

	public class XlsxExportOptions
	{
		public string SheetName { get; set; }

		public TextExportMode TextExportMode { get; set; }

		public XlsxExportMode ExportMode { get; set; }

		public bool ShowGridLines { get; set; }

		public bool RawDataMode { get; set; }
	}

	public class CsvExportOptions
	{
		public Encoding Encoding { get; set; } = Encoding.UTF8;

		public EncodingType EncodingType { get; set; } = EncodingType.UTF8;

		public bool QuoteStringsWithSeparators { get; set; } = true;

		public TextExportMode TextExportMode { get; set; } = TextExportMode.Text;

		public string Separator { get; set; } = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
	}

	public static class GraphicsUnitConverter
	{
		public static float Convert(float value, GraphicsUnit fromUnit, GraphicsUnit toUnit)
		{
			return value * UnitsPerInch(toUnit) / UnitsPerInch(fromUnit);
		}

		private static float UnitsPerInch(GraphicsUnit unit)
		{
			switch (unit)
			{
				case GraphicsUnit.Display:
				case GraphicsUnit.Pixel:
				case GraphicsUnit.World:
					return 96F;
				case GraphicsUnit.Point:
					return 72F;
				case GraphicsUnit.Inch:
					return 1F;
				case GraphicsUnit.Document:
					return 300F;
				case GraphicsUnit.Millimeter:
					return 25.4F;
				default:
					throw new ArgumentOutOfRangeException(nameof(unit));
			}
		}
	}
}

namespace DevExpress.Drawing
{
	public class DXFontAdditionalProperty
	{
		public DXFontAdditionalProperty(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }

		public object Value { get; }
	}

	public class DXFont
	{
		public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, DXFontAdditionalProperty[] additionalProperties)
		{
			Name = name;
			Size = size;
			Style = style;
			Unit = unit;
			AdditionalProperties = additionalProperties;
		}

		public string Name { get; }

		public float Size { get; }

		public DXFontStyle Style { get; }

		public DXGraphicsUnit Unit { get; }

		public DXFontAdditionalProperty[] AdditionalProperties { get; }

		public static implicit operator Font(DXFont font)
		{
			if (font == null)
			{
				return null;
			}
			object charSet = font.AdditionalProperties?.FirstOrDefault(p => p.Name == "GdiCharSet")?.Value;
			return new Font(font.Name, font.Size, (FontStyle)font.Style, (GraphicsUnit)font.Unit, charSet is byte b ? b : (byte)1);
		}
	}
}

namespace DevExpress.Utils
{
	public struct PointFloat
	{
		public PointFloat(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }

		public float Y { get; set; }
	}
}
