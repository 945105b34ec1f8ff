/*
 * Builds a fixed catalogue of component categories and component identifiers as shared static
 * instances. Each category pairs a hard-coded Guid with a localized display name read from the
 * generated resource class. Each component identifier pairs its own Guid with one of those
 * categories, a localized name and, for some entries, a trailing true argument. The static
 * initializer builds every value once, the first time the class is touched. The category fields
 * must be initialized before the component fields that reference them.
 */
using System;
using ch.AlraBex.Lantaria.Server.Common.Properties;

namespace ch.AlraBex.Lantaria.Server.Common
{
	/// <summary>
	/// Because the class is static and every field is readonly, each field is one shared object for
	/// the life of the application domain and cannot be reassigned after type initialization.
	/// </summary>
	public static class ComponentIdentifierProvider
	{
		/// <summary>
		/// Guid.Parse runs during type initialization. A malformed literal would throw
		/// FormatException, wrapped in TypeInitializationException, on first use of any member,
		/// leaving the whole class unusable. The display text is also read from resources at that
		/// moment, so it reflects the culture in effect then, not at later reads.
		/// </summary>
		public static readonly ComponentCategoryIdentifier Core = new ComponentCategoryIdentifier(
			Guid.Parse("e0166aa2-1ab4-49cf-85ab-386c20ac3f37"), Properties.Resources.ComponentCategory_ServerCoreComponents);
		public static readonly ComponentCategoryIdentifier Drivers = new ComponentCategoryIdentifier(
			Guid.Parse("e1f5bcbf-7463-48f0-8897-a89f2cf96376"), Properties.Resources.ComponentCategory_Drivers);
		public static readonly ComponentCategoryIdentifier PostProcessings = new ComponentCategoryIdentifier(
			Guid.Parse("7d5c9ae6-f27b-4536-802c-8f1314004f68"), Properties.Resources.ComponentCategory_PostProcessing);
		public static readonly ComponentCategoryIdentifier Gateways = new ComponentCategoryIdentifier(
			Guid.Parse("535a19a1-aa98-4f7b-b569-74ac6642687d"), Properties.Resources.ComponentCategory_Gateways);
		public static readonly ComponentCategoryIdentifier DataServers = new ComponentCategoryIdentifier(
			Guid.Parse("2285715c-b2ae-4b4c-a247-07fa78b82b8f"), Properties.Resources.ComponentCategory_DataServers);
		public static readonly ComponentCategoryIdentifier OtherCategory = new ComponentCategoryIdentifier(
			Guid.Parse("88b864c8-5676-47bf-9a9d-b95534c13d3b"), Properties.Resources.ComponentCategory_Other);

		/// <summary>
		/// These fields read the category fields declared above. Static field initializers run in
		/// textual order, so moving a component above its category would pass null as the category.
		/// Driver, PostProcessing, Gateway and DataServer all pass true as the last argument.
		/// </summary>
		public static readonly ComponentIdentifier Driver = new ComponentIdentifier(
			Guid.Parse("f9132b53-f43f-4dee-a1f2-023b275b8ede"), Drivers, Properties.Resources.Component_Drivers, true);
		public static readonly ComponentIdentifier PostProcessing = new ComponentIdentifier(
			Guid.Parse("690aef00-baad-479c-9d42-89944042f570"), PostProcessings, Properties.Resources.Component_PostProcessings, true);
		public static readonly ComponentIdentifier Gateway = new ComponentIdentifier(
			Guid.Parse("a39249b1-8900-4e6a-a881-9ce8a9d9b922"), Gateways, Properties.Resources.Component_Gateways, true);
		public static readonly ComponentIdentifier DataServer = new ComponentIdentifier(
			Guid.Parse("fe03e9f6-4d30-46d3-ab50-65adfe38f18c"), DataServers, Properties.Resources.ComponentCategory_DataServers,true);

		/// <summary>
		/// SynchronousPostProcessing shares the PostProcessings category with PostProcessing but
		/// has its own Guid and omits the trailing argument. Both still sit in one category yet
		/// carry distinct keys.
		/// </summary>
		public static readonly ComponentIdentifier SynchronousPostProcessing = new ComponentIdentifier(
			Guid.Parse("c27d3479-5f85-4f97-824d-102e622cdcd8"), PostProcessings, Properties.Resources.Component_SynchronousPostProcessings);
		/// <summary>
		/// From here to the end of the class, every entry is placed in the Core category.
		/// </summary>
		public static readonly ComponentIdentifier ServerConfigurationManager = new ComponentIdentifier(
			Guid.Parse("529301db-ab2a-4edf-8ec2-1630cbe85eca"), Core, Properties.Resources.ComponentCategory_ServerConfigurationManager);
		public static readonly ComponentIdentifier ConfigurationManager = new ComponentIdentifier(
			Guid.Parse("2c34aa5a-24d5-4bee-a3bf-51817d09d154"), Core, Properties.Resources.Component_ConfigurationManager);
		public static readonly ComponentIdentifier CoreManager = new ComponentIdentifier(
			Guid.Parse("dec1ca47-f13e-44c0-aac1-5ff7c46b20a2"), Core, Properties.Resources.Component_CoreManager);
		public static readonly ComponentIdentifier StorageManager = new ComponentIdentifier(
			Guid.Parse("bb81a644-1da0-405e-9f4f-491f297fe406"), Core, Properties.Resources.Component_StorageManager);
		public static readonly ComponentIdentifier AnalysisParametersManager = new ComponentIdentifier(
			Guid.Parse("2ed8c20f-bc00-4f7f-8e4a-0b1f476a322a"), Core, Properties.Resources.Component_AnalysisParametersManager);
		public static readonly ComponentIdentifier EventManager = new ComponentIdentifier(
			Guid.Parse("2b3440c2-f6d6-4d41-848d-da5c08475c35"), Core, Properties.Resources.Component_EventManager);
		public static readonly ComponentIdentifier AccessRightsManager = new ComponentIdentifier(
			Guid.Parse("bc4e2203-051f-4965-bf7a-33d13a741023"), Core, Properties.Resources.Component_AccessRightsManager);
		public static readonly ComponentIdentifier GeneralInformationManager = new ComponentIdentifier(
			Guid.Parse("457cec06-6cdd-485c-baf5-c7d65816f972"), Core, Properties.Resources.Component_GeneralInformationManager);
		public static readonly ComponentIdentifier DataManager = new ComponentIdentifier(
			Guid.Parse("b2ae1990-7394-4bc5-ada6-9f3971dcd956"), Core, Properties.Resources.Component_DataManager);
		/// <summary>
		/// DataLoggingManager is the only Core entry that passes true as its final argument; every
		/// other Core entry omits it.
		/// </summary>
		public static readonly ComponentIdentifier DataLoggingManager = new ComponentIdentifier(
			Guid.Parse("6d4cb817-c76a-4aee-a130-1cb39763140c"), Core, Properties.Resources.Component_DataLoggingManager, true);
		public static readonly ComponentIdentifier HistoricalDataManager = new ComponentIdentifier(
			Guid.Parse("c5041e9f-d82b-406c-a23c-8bffb7ef17a4"), Core, Properties.Resources.Component_HistoricalDataManager);
		public static readonly ComponentIdentifier LiveDataManager = new ComponentIdentifier(
			Guid.Parse("a62b83e6-8bae-42d6-9b5c-24fbcf03b058"), Core, Properties.Resources.Component_LiveDataManager);
		public static readonly ComponentIdentifier LiveEventsManager = new ComponentIdentifier(
			Guid.Parse("3ae5d332-9425-4af9-add2-ebc421c97a70"), Core, Properties.Resources.Component_LiveEventsManager);
		public static readonly ComponentIdentifier LiveStatesManager = new ComponentIdentifier(
			Guid.Parse("330c3db9-1b15-4aa8-9511-865faebecd48"), Core, Properties.Resources.Component_LiveStatesManager);
		public static readonly ComponentIdentifier DataManagementManager = new ComponentIdentifier(
			Guid.Parse("b3f5c52f-e00b-488c-b622-acc316ec15d5"), Core, Properties.Resources.Component_DataManagementDataManager);
		public static readonly ComponentIdentifier TimeManager = new ComponentIdentifier(
			Guid.Parse("5656f0a3-2f70-455b-87f4-510def731fa2"), Core, Properties.Resources.Component_TimeManager);
		/// <summary>
		/// A new entry needs a fresh Guid literal, because the Guid is the only value here that
		/// sets identifiers apart. Two fields with the same Guid would carry the same key even with
		/// different names or categories.
		/// </summary>
		public static readonly ComponentIdentifier StatesCacheManager = new ComponentIdentifier(
			Guid.Parse("475d4341-0052-4207-9964-995084f99342"), Core, Properties.Resources.Component_StatesCache);
	}
}
