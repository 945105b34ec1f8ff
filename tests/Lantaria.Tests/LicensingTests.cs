using System;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Licensing;
using Xunit;

namespace Lantaria.Tests
{
	public class LicensingTests
	{
		[Fact]
		public void WithoutALicenceNoProductInfoIsValidAndNoFeatureIsAllowed()
		{
			LantariaProductInfoParser parser = LantariaProductInfoParser.Instance;

			Assert.False(parser.SetAndValidateProductInfo(string.Empty, out bool hasExpired, out DateTime expirationDate));
			Assert.False(hasExpired);
			Assert.Equal(default(DateTime), expirationDate);
			Assert.False(parser.IsAllowed((int)LantariaProductInfoParser.LantariaFeature.DataLive));
		}

		[Fact]
		public void ArchiveHelperWritesAFileIntoAZipAndReadsItBack()
		{
			string archivePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			try
			{
				byte[] content = Encoding.UTF8.GetBytes("<Project Version=\"1.0\" />");
				ArchiveHelper.CreateArchive(archivePath, "secret", "Project.xml", new MemoryStream(content));

				Assert.True(ArchiveHelper.IsZipFile(archivePath));
				MemoryStream extracted = new MemoryStream();
				ArchiveHelper.ExtractFileToStream(archivePath, "secret", "Project.xml", extracted);
				Assert.Equal(content, extracted.ToArray());
			}
			finally
			{
				File.Delete(archivePath);
			}
		}
	}
}
