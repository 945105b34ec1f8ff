/*
 * Holds the settings for exporting a plot as an image: format, pixel size and quality percentage,
 * and maps the format to a file extension and a file-dialog filter. It persists itself as XML with
 * a fixed child order of format GUID, width, height and quality, and ReadXml consumes them in
 * exactly that sequence. Width, height or quality text that does not parse as an integer is logged
 * as a warning and leaves the current value unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.DataHandling.Properties;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ImagePlotExportConfiguration : IExportConfiguration, IXmlSerializable
    {
        public const int DEFAULT_QUALITY_PERCENT = 95;
        /// <summary>
        /// Backing field for ImageQualityPercent. It is written only through the property setter,
        /// so it always holds a value from 1 to 100.
        /// </summary>
        private int m_imageQualityPercent;

        private const string XMLELEMENT_START = "ImagePlotExportConfiguration";
        private const string XMLELEMENT_IMAGE_FORMAT_GUID = "ImageFormatGuid";
        private const string XMLELEMENT_IMAGE_WIDTH = "ImageWidth";
        private const string XMLELEMENT_IMAGE_HEIGHT = "ImageHeight";
        private const string XMLELEMENT_IMAGE_QUALITY_PERCENT = "ImageQualityPercent";

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ImagePlotExportConfiguration));

        public ExportType ExportType => ExportType.Image;

        public ImageFormat ImageFormat { get; set; }

        public Size ImageSize { get; set; }

        public int ImageQualityPercent
        {
            get
            {
                return m_imageQualityPercent;
            }
            set
            {
                // Both ends are inclusive. 1 and 100 are accepted, while 0 or 101 throw, including
                // when the value comes from ReadXml.
                if (value < 1 || value > 100)
                {
                    throw new NotSupportedException("Image quality can only be set between 1% and 100%.");
                }
                m_imageQualityPercent = value;
            }
        }

        public ImagePlotExportConfiguration()
        {
            // Defaults are PNG at 95 percent with an empty (0 by 0) size. ReadXml overwrites only
            // the values it can parse.
            ImageFormat = ImageFormat.Png;
            ImageQualityPercent = DEFAULT_QUALITY_PERCENT;
            ImageSize = new Size();
        }

        public string GetFileExtensionFilter()
        {
            string fileExtensionFilter = string.Empty;
            // ImageFormat equality compares the format GUIDs, so a format rebuilt from a GUID in
            // ReadXml still matches these built-in instances.
            if (Equals(ImageFormat, ImageFormat.Jpeg))
            {
                fileExtensionFilter = Properties.Resources.JpgFileFilter;
            }
            else if (Equals(ImageFormat, ImageFormat.Png))
            {
                fileExtensionFilter = Properties.Resources.PngFileFilter;
            }
            else if (Equals(ImageFormat, ImageFormat.Bmp))
            {
                fileExtensionFilter = Properties.Resources.BmpFileFilter;
            }
            else if (Equals(ImageFormat, ImageFormat.Gif))
            {
                fileExtensionFilter = Properties.Resources.GifFileFilter;
            }
            // Any format other than JPEG, PNG, BMP or GIF yields an empty filter. GetFileExtension
            // below does the same for the extension.
            return fileExtensionFilter;
        }

        public string GetFileExtension()
        {
            string fileExtension = string.Empty;
            if (Equals(ImageFormat, ImageFormat.Jpeg))
            {
                fileExtension = ".jpg";
            }
            else if (Equals(ImageFormat, ImageFormat.Png))
            {
                fileExtension = ".png";
            }
            else if (Equals(ImageFormat, ImageFormat.Bmp))
            {
                fileExtension = ".bmp";
            }
            else if (Equals(ImageFormat, ImageFormat.Gif))
            {
                fileExtension = ".gif";
            }
            return fileExtension;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Consumes the wrapping element that WriteXml emits, so the reader must be positioned
            // on that start tag.
            reader.ReadStartElement();

            var imageFormatId = reader.ReadElementString(XMLELEMENT_IMAGE_FORMAT_GUID);
            if (imageFormatId != null)
            {
                // The Guid constructor throws FormatException on text that is not a GUID, and
                // nothing here catches it.
                ImageFormat = new ImageFormat(new Guid(imageFormatId));
            }
            else
            {
                _logger.Warning("Cannot find ImageFormat to read ImagePlotExportConfiguration");
            }

            // Height is parsed only when width parses, and ImageSize changes only when both
            // succeed. For example, "800" and "600" give an 800 by 600 size.
            if (int.TryParse(reader.ReadElementString(XMLELEMENT_IMAGE_WIDTH), out int width)
                && int.TryParse(reader.ReadElementString(XMLELEMENT_IMAGE_HEIGHT), out int height))
            {
                ImageSize = new Size(width, height);
            }
            else
            {
                _logger.Warning("Cannot read size to read ImagePlotExportConfiguration");
            }

            // A parsed value outside 1 to 100 passes through the validating setter, which throws
            // NotSupportedException instead of logging a warning.
            if (int.TryParse(reader.ReadElementString(XMLELEMENT_IMAGE_QUALITY_PERCENT), out int imageQualityPercent))
            {
                ImageQualityPercent = imageQualityPercent;
            }
            else
            {
                _logger.Warning("Cannot read image quality to read ImagePlotExportConfiguration");
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // The child elements must stay in the order ReadXml reads them, or reading back fails.
            // Numbers use the invariant culture so they parse on any locale.
            writer.WriteStartElement(XMLELEMENT_START);
            writer.WriteElementString(XMLELEMENT_IMAGE_FORMAT_GUID, ImageFormat.Guid.ToString());
            writer.WriteElementString(XMLELEMENT_IMAGE_WIDTH, ImageSize.Width.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(XMLELEMENT_IMAGE_HEIGHT, ImageSize.Height.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(XMLELEMENT_IMAGE_QUALITY_PERCENT, ImageQualityPercent.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
