using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Xunit;

namespace Lantaria.Tests
{
	public class HdaMaintenanceTests
	{
		private static readonly Type ProgramType = Type.GetType("ch.AlraBex.Lantaria.Client.HdaMaintenance.Program, ch.AlraBex.Lantaria.Client.HdaMaintenance", true);

		private static string CreateArchive(string version)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vshda");
			using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
			{
				Write(zip, "Version", version + "\n");
				Write(zip, "Configurations/Main.xml", "<CymeDorConfiguration ConfigSignature=\"\"><Object NodeType=\"Lantaria.Common.LantariaConfiguration\"><Property Name=\"Name\" Value=\"Old\" /></Object></CymeDorConfiguration>");
				Write(zip, "GeneralInformations.xml", "<GeneralInformations ConfigSignature=\"\"><Object NodeType=\"HdaGeneralInformations\" /></GeneralInformations>");
			}
			return file;
		}

		private static void Write(ZipArchive zip, string name, string text)
		{
			using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
			{
				writer.Write(text);
			}
		}

		private static XmlDocument Read(string file, string name)
		{
			var document = new XmlDocument();
			using (var zip = ZipFile.OpenRead(file))
			using (var stream = zip.GetEntry(name).Open())
			{
				document.Load(stream);
			}
			return document;
		}

		private static void SetConfigurationId(string file, string configurationName)
		{
			ProgramType.GetMethod("SetConfigurationId", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { file, configurationName });
		}

		[Fact]
		public void ConfigurationIdIsWrittenAndSignedInOlderArchives()
		{
			string file = CreateArchive("2.0");
			SetConfigurationId(file, "Plant 7");

			XmlDocument configuration = Read(file, "Configurations/Main.xml");
			Assert.Equal("Plant 7", configuration.SelectSingleNode("//Property[@Name='Name']").Attributes["Value"].Value);
			XmlNode root = configuration.SelectSingleNode("//CymeDorConfiguration/Object");
			using (var stream = new MemoryStream())
			{
				using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false }))
				{
					root.WriteTo(writer);
				}
				Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(stream.ToArray())), configuration.DocumentElement.Attributes["ConfigSignature"].Value);
			}
			XmlNode identifier = Read(file, "GeneralInformations.xml").SelectSingleNode("//Property[@Name='ConfigurationIdentifier']");
			Assert.Equal("Plant 7", identifier.Attributes["Value"].Value);
			Assert.Equal("System.String", identifier.Attributes["Type"].Value);
		}

		[Fact]
		public void ArchivesFromVersion21AreLeftUnchanged()
		{
			string file = CreateArchive("2.1");
			SetConfigurationId(file, "Plant 7");

			Assert.Equal("Old", Read(file, "Configurations/Main.xml").SelectSingleNode("//Property[@Name='Name']").Attributes["Value"].Value);
			Assert.Null(Read(file, "GeneralInformations.xml").SelectSingleNode("//Property[@Name='ConfigurationIdentifier']"));
		}
	}
}
