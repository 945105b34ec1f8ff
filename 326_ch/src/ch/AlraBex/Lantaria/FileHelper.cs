/*
 * Reads and writes objects as XML files, either through an object's own Export/Import methods or
 * with XmlSerializer, and validates server and email addresses. The write paths share one settings
 * factory that produces indented UTF-8 output. Failures of the expected kinds are logged, and some
 * also show a message box, instead of propagating, so callers get no exception for those cases and
 * DeserializeXmlFile2Object returns null.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria
{
	public static class FileHelper
	{
		private static readonly Logger m_log = LoggerProvider.GetLogger("FileHelper");

		public static void ExportObject2XmlFile(IXmlExportable obj, string fileName)
		{
            try
            {
                // Only IOException is handled here; other exceptions from creating the writer or
                // exporting reach the caller.
                XmlWriter writer = XmlWriter.Create(fileName, CreateXmlSettings());
                obj.Export(writer);
                writer.Close();
            }
            catch (IOException ex)
            {
                m_log.Error(ex, "Saved Xml pre-file {0} is corrupted.");
            }
		}

        public static void ImportXmlFile2Object(IXmlExportable obj, string fileName)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }
            // Comments in the file are skipped so Import never sees comment nodes.
            var readerSettings = new XmlReaderSettings { IgnoreComments = true };
            try
            {
                var xmlReader = XmlReader.Create(fileName, readerSettings);
                obj.Import(xmlReader);
                xmlReader.Close();
            }
            catch (InvalidOperationException ex)
            {
                m_log.Error(ex, "Xml File {0} is corrupted or in the wrong format");
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is the only case that also warns the user; other exception types
                // propagate.
                m_log.Error(ex, "File not found : " + LocalizationHelper.GetString("Missing_file_name", fileName));
                LantariaMessageBox.ShowWarning(LocalizationHelper.GetString("Missing_file_name", fileName));
            }
        }

		public static void SerializeObject2XmlFile(object obj, string fileName)
		{
			XmlWriter writer = null;
			try
			{
				writer = XmlWriter.Create(fileName, CreateXmlSettings());
				// The serializer uses the runtime type of obj, not a declared type.
				var xs = new XmlSerializer(obj.GetType());
				xs.Serialize(writer, obj);
			}
            catch (IOException ex)
            {
                m_log.Error(ex, "Xml File {0} is corrupted or in the wrong format");
                LantariaMessageBox.ShowError(Winform.Properties.Resources.Error_Title_SavingProjectFailed, Winform.Properties.Resources.Error_Msg_SavingProjectFailed);
            }
			catch (InvalidOperationException ex)
            {
                m_log.Error(ex, "Xml File {0} is corrupted or in the wrong format");
                LantariaMessageBox.ShowError(Winform.Properties.Resources.Error_Title_SavingProjectFailed, Winform.Properties.Resources.Error_Msg_SavingProjectFailed);
			}
			finally
			{
				// Closing in finally flushes and releases the file even after a handled or
				// unhandled failure.
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		public static object DeserializeXmlFile2Object(Type objType, string fileName)
		{
			// Stays null when reading or deserializing fails, which is the caller's only failure
			// signal.
			object obj = null;
			XmlReader reader = null;
			try
			{
				reader = XmlReader.Create(fileName);
				var xs = new XmlSerializer(objType);

				obj = xs.Deserialize(reader);
			}
			catch (InvalidOperationException ex)
            {
                m_log.Error(ex, "Deserialize {0} failed");				
			}
			catch (IOException ex)
			{
                m_log.Error(ex, "Error Opening File {0}");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return obj;

		}

		private static XmlWriterSettings CreateXmlSettings()
		{
			// Indented UTF-8 output for both export and serializer writes.
			var xmlSettings = new XmlWriterSettings
			                  {
			                  	Indent = true,
			                  	Encoding = Encoding.UTF8
			                  };
			return xmlSettings;
		}

        #region Validation functions
        public static bool IsServerAddressValid(string uri)
        {
            // Checks run in order: empty, localhost, host-name pattern, then IPv4; the first
            // conclusive one wins.
            if (string.IsNullOrEmpty(uri))
                return false;

            // A whitespace-only address trims to empty and counts as invalid here.
            if (uri.ToLower().Trim() == "") return false;

            // validate loopback address
            if (uri.ToLower().Trim() == "localhost") return true;

            // valid FQDN Host name
            var reg = new Regex(@"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,6}$", RegexOptions.IgnoreCase);
            // The pattern is tested on the trimmed text, but the IPv4 check below receives the
            // untrimmed uri.
            if (reg.IsMatch(uri.Trim()))
                return true;

            // valid IP v4 address
            if (TcpUtil.IsValidIpv4Address(uri))
                return true;

            return false;
        }

        public static bool IsEmailAddressValid(string email)
        {
            var isValid = false;

            // A missing "@" is rejected before building the regex.
            if (string.IsNullOrWhiteSpace(email) || !email.Contains("@"))
                return false;

            // Email Address validation
            string Pattern = @"^[_a-zA-Z0-9-]+(\.[_a-zA-Z0-9-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*\.(([0-9]{1,3})|([a-zA-Z]{1,3})|(aero|coop|info|museum|name))$";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(Pattern, RegexOptions.IgnoreCase);

            // Trimmed before matching. The final segment must be 1 to 3 letters, 1 to 3 digits, or
            // one of the listed longer names, so a 4-letter ending outside that list fails.
            isValid = reg.IsMatch(email.Trim());
            return isValid;
        }
        #endregion
	}

}
