using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataExport.CSV;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.TimeDisplay;
using Xunit;

namespace Lantaria.Tests
{
    public class PlotTests
    {
        private abstract class CsvTimestampWriter : BaseExportCsvBackgroundWorker
        {
            protected CsvTimestampWriter()
                : base(null, null, null, null, null, null)
            {
            }

            public static string Write(DateTime value, TimestampTimeZone timestampTimeZone)
            {
                var stream = new MemoryStream();
                WriteDateTimeValue(stream, value, timestampTimeZone);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static XmlDocument Convert(IFileVersionConverter converter, string xml)
        {
            var output = converter.Convert(null, new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            output.Position = 0;
            var document = new XmlDocument();
            document.Load(output);
            return document;
        }

        [Fact]
        public void Version10PlotModelsMoveTheirCursorAxisSettings()
        {
            const string model10 =
                "<Plots><PlotDocumentModelList><PlotDocumentModel><PlotControlSettings />" +
                "<PlotModel><XYModel /><XyGraphXYModel /></PlotModel>" +
                "<CursorAxisSettings><CursorAxisSettingsList><CursorAxisSetting /><YAxisSetting /></CursorAxisSettingsList></CursorAxisSettings>" +
                "</PlotDocumentModel></PlotDocumentModelList></Plots>";

            foreach (IFileVersionConverter converter in new IFileVersionConverter[] { new CorrelationPlotTypeConverter1020(), new OrbitPlotTypeConverter1020() })
            {
                var document = Convert(converter, model10);
                Assert.Null(document.SelectSingleNode("//CursorAxisSettings"));
                Assert.NotNull(document.SelectSingleNode("//PlotModel/XYModel/CursorAxisSetting"));
                Assert.NotNull(document.SelectSingleNode("//PlotModel/XyGraphXYModel/YAxisSetting"));
            }

            const string shaftCenterline10 =
                "<baseElement><globalConfigurations key=\"Lantaria.Plot\"><array><element>" +
                "<string name=\"DocumentTypeId\">32060113-0205-28F6-39DE-FC44DA966F94</string>" +
                "<series><element><baseElement>" +
                "<globalConfigurations key=\"Lantaria.Plot.Series.ScalarFromCartesianBasedSeriesModel\"><import><reference><reference id=\"1\" /></reference></import></globalConfigurations>" +
                "<elementDerivation baseType=\"Lantaria.Plot.Series.ScalarBasedSeriesModel\"><baseElement xillexIdReference=\"1\" /></elementDerivation>" +
                "</baseElement></element></series></element></array></globalConfigurations></baseElement>";

            var shaftCenterline = Convert(new ShaftCenterlinePlotTypeConverter1020(), shaftCenterline10);
            Assert.Null(shaftCenterline.SelectSingleNode("//globalConfigurations[@key='Lantaria.Plot.Series.ScalarFromCartesianBasedSeriesModel']"));
            Assert.NotNull(shaftCenterline.SelectSingleNode("//elementDerivation/baseElement[@xillexIdReference='2']/reference[@id='1']"));
        }

        [Fact]
        public void BarPlotSettingsCopyKeepsTheCurrentChoices()
        {
            BarPlotSettings.Instance.DisplayLabels = !BarPlotSettings.Instance.DisplayLabels;
            BarPlotSettings.Instance.ColorMode = ColorMode.Custom;
            BarPlotSettings.Instance.CustomBarColor = Color.FromArgb(255, 10, 20, 30);

            var bar = BarPlotSettings.Instance.Clone();
            Assert.Equal(BarPlotSettings.Instance.DisplayLabels, bar.DisplayLabels);
            Assert.Equal(ColorMode.Custom, bar.ColorMode);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), bar.CustomBarColor);
        }

        [Fact]
        public void TimeSpanTextKeepsWholeDays()
        {
            var text = SeriesTextHelper.GetTimeSpanText(new System.TimeSpan(1, 1, 2, 3), ch.AlraBex.Lantaria.Client.Series.IndexMode.OnDataPoint);
            Assert.Equal("25:02:03.0", text);
        }

        [Fact]
        public void CsvTimestampsInSiteTimeAreWrittenInTheSiteZone()
        {
            var manager = TimestampTimeZoneReferenceManager.Instance;
            var previousSiteZone = manager.CurrentSiteTimeZoneInfo;
            manager.CurrentSiteTimeZoneInfo = TimeZoneInfo.CreateCustomTimeZone("Site", TimeSpan.FromMinutes(337), "Site", "Site");
            try
            {
                var utc = new DateTime(2024, 1, 1, 12, 0, 0, DateTimeKind.Utc);
                Assert.Equal(new DateTime(2024, 1, 1, 17, 37, 0).ToString(ch.AlraBex.Lantaria.LantariaCultureInfo.HundredThousandthsOfSecondPrecisionCulture),
                    CsvTimestampWriter.Write(utc, TimestampTimeZone.SiteTime));
                Assert.Equal(utc.ToLocalTime().ToString(ch.AlraBex.Lantaria.LantariaCultureInfo.HundredThousandthsOfSecondPrecisionCulture),
                    CsvTimestampWriter.Write(utc, TimestampTimeZone.LocalComputerTime));
            }
            finally
            {
                if (previousSiteZone != null)
                {
                    manager.CurrentSiteTimeZoneInfo = previousSiteZone;
                }
            }
        }
    }
}
