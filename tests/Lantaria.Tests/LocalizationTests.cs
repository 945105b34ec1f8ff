using System.Collections.Generic;
using System.Globalization;
using ch.AlraBex.Lantaria.Localization.Common;
using Xunit;

namespace Lantaria.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void ResourceLookupFailsWhileTheHiddenStringTableIsAbsent()
		{
			UndoRedo.Culture = CultureInfo.InvariantCulture;
			Assert.Throws<KeyNotFoundException>(() => UndoRedo.CollectionAddMessage);
		}
	}
}
