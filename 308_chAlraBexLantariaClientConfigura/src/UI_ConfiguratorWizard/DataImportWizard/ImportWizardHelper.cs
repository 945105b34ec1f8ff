using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.UI_ConfiguratorWizard.DataImportWizard
{
	using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
	internal static class ImportWizardHelper
	{
		/// <summary>
		/// Builds the import count sentence.
		/// </summary>
		/// <param name="suffix">The suffix, insert before sentence.</param>
		/// <param name="processingBlockCount">The count of processing blocks imported.</param>
		/// <param name="dataEntitiesCount">The count of data entities imported.</param>
		/// <param name="postfix">The postfix, insert after sentence.</param>
		/// <returns>Sentence describing how many were imported.</returns>
		public static string BuildImportCountSentence(string suffix, int processingBlockCount, int dataEntitiesCount, string postfix)
		{
			string text;
			// Exactly one takes the singular text without a number; zero and every other count
			// take the plural text with the count.
			if (processingBlockCount == 1)
			{
				text = Resources.ImportValidationWizardPage_ProcessingBlocksCount_Singular;
			}
			else
			{
				text = string.Format(Resources.ImportValidationWizardPage_ProcessingBlocksCount_Plural, processingBlockCount);
			}
			string text2;
			if (dataEntitiesCount == 1)
			{
				text2 = Resources.ImportValidationWizardPage_DataEntitiesCount_Singular;
			}
			else
			{
				text2 = string.Format(Resources.ImportValidationWizardPage_DataEntitesCount_Plural, dataEntitiesCount);
			}
			// Joins the optional text before, both counts, the localized word for "and", and the
			// optional text after in one format call.
			return string.Format(StringTable.Get(26254), suffix, text, Resources.Word_and, text2, postfix);
		}
	}
}
