/*
 * Loads typed objects from XML documents, saves them back, upgrades stored documents and checks
 * their hash. The constructor rejects null dependencies and builds one serializer manager. That
 * manager is shared by the single write engine and by every read engine. Enums and serializers
 * registered here therefore apply to both loading and saving, and should be registered before
 * either. Each load or document update creates a fresh read engine and disposes it when the call
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	[System.CLSCompliant(false)]
	public class XmlPersistanceEngine : IPersistanceEngine
	{
		public const string PropertyTagName = "Property";
		public const string PropertyNameTag = "Name";

		/// <summary>
		/// Handed both to the write engine and to each read engine, so one registration serves
		/// later reads and writes alike.
		/// </summary>
		private readonly XmlSerializersManager _serializationManager;
		private readonly PersistedElementDefinitionRegistry _persistedElementDefinitionRegistry;

		private readonly XmlPersistanceWriteEngine           _xmlPersistanceWriteEngine;

		private readonly StructureUpdaterManager _structureUpdaterManager;
		private readonly PersistanceUpgradeManager _upgradeManager;

		public XmlPersistanceEngine(StructureUpdaterManager structureUpdaterManager, PersistanceUpgradeManager upgradeManager, PersistedElementDefinitionRegistry persistedElementDefinitionRegistry)
		{
			if (structureUpdaterManager == null) throw new ArgumentNullException("structureUpdaterManager");
			if (upgradeManager == null)          throw new ArgumentNullException("upgradeManager");
			if (persistedElementDefinitionRegistry == null) throw new ArgumentNullException("persistedElementDefinitionRegistry");

			this._structureUpdaterManager = structureUpdaterManager;
			this._persistedElementDefinitionRegistry = persistedElementDefinitionRegistry;

			this._upgradeManager = upgradeManager;

			this._serializationManager = new XmlSerializersManager();

			this._xmlPersistanceWriteEngine        = new XmlPersistanceWriteEngine(upgradeManager, this._serializationManager);
		}

		/// <summary>
		/// By default, documents in older formats are converted and a valid hash is required; both
		/// flags and the out values pass straight through to the read engine.
		/// </summary>
		public T Load<T>(XDocument document, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool convertIfOlder = true, bool enforceHash = true) where T:IDefinedObject
		{
			T result;
			// A new read engine per call carries no parse state between loads; the using block
			// disposes it once Parse has filled the out values.
			using (var readEngine = new XmlPersistanceReadEngine(this._structureUpdaterManager, this._upgradeManager, this._persistedElementDefinitionRegistry, this._serializationManager))
			{
				result = readEngine.Parse<T>(document, convertIfOlder, out hasBeenConverted, out unresolvedRequests, enforceHash);
			}

			return result;
		}

		public IEnumerable<Tuple<XDocument, T>> LoadMultiple<T>(IEnumerable<XDocument> documents, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool convertIfOlder = true, bool enforceHash = true) where T:IDefinedObject
		{
			IEnumerable<Tuple<XDocument, T>> result;
			using (var readEngine = new XmlPersistanceReadEngine(this._structureUpdaterManager, this._upgradeManager, this._persistedElementDefinitionRegistry, this._serializationManager))
			{
				result = readEngine.ParseMultipleSources<T>(documents, convertIfOlder, out hasBeenConverted, out unresolvedRequests, enforceHash);
			}

			return result;
		}

		[Obsolete("Why the PersistanceUpgradeManager argument ?")]
		public XDocument Save<T>(T objectToPersist, PersistanceUpgradeManager upgradeManager, string rootElementName, PersistanceFilterSet filters = null) where T:IDefinedObject
		{
			// Serialization goes through the write engine built in the constructor, with the
			// shared serializer manager.
			return this._xmlPersistanceWriteEngine.Generate<T>(objectToPersist, rootElementName, filters);
		}

		public XDocument UpdateDocument(XDocument document, out bool hasBeenConverted)
		{
			using (var readEngine = new XmlPersistanceReadEngine(this._structureUpdaterManager, this._upgradeManager, this._persistedElementDefinitionRegistry, this._serializationManager))
			{
				return readEngine.UpdateDocument(document, out hasBeenConverted);
			}
		}

		public bool IsValid(XDocument document)
		{
			// Checks only the document's hash, through a static read engine method, without
			// creating a read engine or parsing the content.
			return XmlPersistanceReadEngine.IsHashValid(document);
		}

		public void RegisterEnum<T>(string key) where T : struct, IConvertible
		{
			this._serializationManager.RegisterEnum<T>(key);
		}

		public void RegisterSerializer<T>(IValueSerializer<T> serializer)
		{
			// The cast throws InvalidCastException for any serializer that is not an
			// XmlValueSerializer<T>, so only XML serializers can be registered.
			var xmlSerializer = (XmlValueSerializer<T>)serializer;
			this._serializationManager.RegisterSerializer(xmlSerializer);
		}

		public IEnumerable<Type> GetBasicKnownTypes()
		{
			return this._serializationManager.GetKnownTypes();
		}
	}
}
