/*
 * Reads the metadata of a firmware update package, which is a gzip-compressed tar archive. The
 * archive is unpacked into a new temporary folder, and the first top-level XML file whose name
 * matches the version pattern is loaded before the folder is deleted again. The XML gets a default
 * namespace if it has none and is checked against an embedded schema. Its root attributes give the
 * target component, the version and an optional card type, and each child element adds a
 * compatibility entry. ToBinary rereads the whole package, so it only works when the package was
 * opened by file name.
 */
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade
{
	public class FirmwareUpgradeFile
	{
		/// <summary>
		/// Groups versions by component id, keeping insertion order and duplicates; enumeration
		/// yields only the ids.
		/// </summary>
		public class CompatibilityCollection : IEnumerable<string>
		{
			private readonly Dictionary<string, List<string>> m_compatibilites;

			/// <summary>
			/// An unknown id throws KeyNotFoundException, so check Contains first.
			/// </summary>
			public ReadOnlyCollection<string> this[string componentId] => m_compatibilites[componentId].AsReadOnly();

			internal CompatibilityCollection()
			{
				m_compatibilites = new Dictionary<string, List<string>>();
			}

			/// <summary>
			/// Example: adding (A,1), (A,2) and (B,1) gives A -&gt; [1,2] and B -&gt; [1].
			/// </summary>
			internal void Add(string componentId, string version)
			{
				if (!m_compatibilites.TryGetValue(componentId, out var versions))
				{
					versions = new List<string>();
					m_compatibilites.Add(componentId, versions);
				}
				versions.Add(version);
			}

			public bool Contains(string componentId) => m_compatibilites.ContainsKey(componentId);

			public IEnumerator<string> GetEnumerator() => m_compatibilites.Keys.GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator() => m_compatibilites.Keys.GetEnumerator();
		}

		/// <summary>
		/// Matches names such as version.xml or versionMain.xml; the match is case sensitive, so
		/// Version.xml does not match.
		/// </summary>
		private const string VERSION_FILE_REGEX = @"^version[A-Za-z]*\.xml$";
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(FirmwareUpgradeFile));

		private readonly string m_fileName;
		private string m_cardType;
		private XnpDeviceVersions.Component m_component;
		private readonly CompatibilityCollection m_compatibilities;

		public string FileName => m_fileName;
		public string Target => m_component.Id;
		public string Version => m_component.Version;
		public string CardType => m_cardType;

		public CompatibilityCollection Compatibilities => m_compatibilities;

		public FirmwareUpgradeFile(string fileName)
		{
			m_fileName = fileName;
			m_compatibilities = new CompatibilityCollection();
			using (SafeFinalizerFileStream stream = new SafeFinalizerFileStream(m_fileName, FileMode.Open, FileAccess.Read))
			{
				ReadXml(ExtractXml(stream));
			}
		}

		/// <summary>
		/// Instances built from a stream keep an empty file name, so ToBinary throws
		/// NotSupportedException for them.
		/// </summary>
		public FirmwareUpgradeFile(Stream stream)
		{
			m_fileName = string.Empty;
			m_compatibilities = new CompatibilityCollection();
			ReadXml(ExtractXml(stream));
		}

		public byte[] ToBinary()
		{
			if (string.IsNullOrEmpty(m_fileName))
			{
				throw new System.NotSupportedException();
			}
			using (var fileStream = new SafeFinalizerFileStream(m_fileName, FileMode.Open, FileAccess.Read))
			using (var reader = new BinaryReader(fileStream))
			{
				// Returns the raw archive bytes, not the extracted XML.
				return reader.ReadBytes((int)fileStream.Length);
			}
		}
		private void ReadXml(XmlDocument xmlDocument)
		{
			// Setting xmlns as a plain attribute does not move the parsed elements into that
			// namespace, so the document is saved and reloaded to reparse every element under it
			// before validation.
			if (xmlDocument.DocumentElement != null && string.IsNullOrEmpty(xmlDocument.DocumentElement.NamespaceURI))
			{
				xmlDocument.DocumentElement.SetAttribute("xmlns", "http://www.alrabex.ch/lantaria/updates");
				using (var fileStream = new System.IO.MemoryStream())
				{
					xmlDocument.Save(fileStream);
					fileStream.Seek(0, SeekOrigin.Begin);
					xmlDocument = new XmlDocument();
					xmlDocument.Load(fileStream);
				}
			}

			var validator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade.LantariaFirmwareUpdateFile.xsd");
			if (!validator.Validate(xmlDocument))
			{
				// Only the first validation result is passed on as the inner exception.
				throw new ArgumentException(Properties.Resources.ErrorMsg_InvalidXmlData, validator.ValidationResults[0].Exception);
			}

			if (xmlDocument.DocumentElement != null)
			{
				m_component = new XnpDeviceVersions.Component(xmlDocument.DocumentElement.Attributes["targetId"].Value, xmlDocument.DocumentElement.Attributes["version"].Value);
				// The type attribute is optional, so CardType can be null.
				m_cardType = xmlDocument.DocumentElement.Attributes["type"] != null ? xmlDocument.DocumentElement.Attributes["type"].Value : null;

				foreach (XmlNode compatibility in xmlDocument.DocumentElement.ChildNodes)
				{
					// Every direct child element is read as a compatibility entry with targetId and
					// version; the schema must guarantee both attributes exist.
					if (compatibility.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					m_compatibilities.Add(compatibility.Attributes["targetId"].Value, compatibility.Attributes["version"].Value);
				}
			}
			else
			{
				throw new Exception(Properties.Resources.ErrorMsg_InvalidXmlData);
			}

		}

		private static XmlDocument ExtractXml(Stream stream)
		{
			const string TEMP_DIR_PREFIX = "LantariaUpdateTMP";
			TarInputStream tarInput;
			try
			{
				tarInput = new TarInputStream(new GZipInputStream(stream));
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new ArgumentException(FirmwareUpgradeResources.ErrorMsg_InvalidFirmwareUpdateFile);
			}

			// The current UTC tick count makes the folder name, so it differs from one run to the
			// next.
			var tempDirName = Path.GetTempPath() + TEMP_DIR_PREFIX + DateTime.UtcNow.Ticks;
			XmlDocument xmlData;
			try
			{
				var directory = Directory.CreateDirectory(tempDirName);
				// The trailing separator keeps the prefix check from matching a sibling folder
				// such as "LantariaUpdateTMP123x".
				var basePath = directory.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				TarEntry entry;
				while ((entry = tarInput.GetNextEntry()) != null)
				{
					var entryName = entry.Name.Replace('/', Path.DirectorySeparatorChar);
					if (Path.IsPathRooted(entryName))
					{
						// Example: an entry named \fw\a.bin becomes fw\a.bin, so absolute entries
						// land inside the temporary folder.
						entryName = entryName.Substring(Path.GetPathRoot(entryName).Length);
					}
					var destination = Path.GetFullPath(Path.Combine(basePath, entryName));
					// Entries that resolve outside the folder, for instance through ..\ segments,
					// are skipped rather than written.
					if (!destination.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					if (entry.IsDirectory)
					{
						Directory.CreateDirectory(destination);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(destination));
					using (var output = File.Create(destination))
					{
						tarInput.CopyEntryContents(output);
					}
				}
				// Only the top level is searched, and the first matching name in enumeration order
				// wins.
				var fileNames = directory.GetFiles(@"*.xml", SearchOption.TopDirectoryOnly);
				string fileName = null;
				foreach (var fi in fileNames)
				{
					if (Regex.IsMatch(fi.Name, VERSION_FILE_REGEX))
					{
						fileName = fi.Name;
						break;
					}
				}
				xmlData = new XmlDocument();
				// If no file matches, an empty document without a root element is returned to
				// ReadXml.
				if (fileName != null)
					xmlData.Load(Path.Combine(tempDirName, fileName));
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				throw new ArgumentException(FirmwareUpgradeResources.ErrorMsg_FileExtractionFailed);
			}
			finally
			{
				try
				{
					// Cleanup runs on success and failure alike; its errors are only logged, so
					// they never replace the result or the extraction error.
					Directory.Delete(tempDirName, true);
				}
				catch (Exception ex)
				{
					_logger.Error(ex);
				}
			}
			tarInput.Close();
			return xmlData;
		}
	}
}
