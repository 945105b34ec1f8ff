/*
 * Upgrades a document from version 1.9 to 1.10 by removing the parent element of each XmlTable2
 * XdbRows object that has no EncodedCells property. It edits the XDocument directly rather than
 * going through ApplyObjectModifications.
 */
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.9 to 1.10
    /// </summary>
    /// <remarks>Setting for alarm acknowledge was removed in LantariaRack.Alarm.Handling.SettingsService.</remarks>
    internal class Convert1V9To1V10 : GenericXmlUpgrade
    {
        public Convert1V9To1V10()
            : base(GlobalProvider.PackageId, new(1, 9), new(1, 10), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            var tableToConvert = document.GetObjects(
                "XmlTable2",
                propertiesToInclude: new[] { "XmlTable2.Indexer.XdbRows" });

            foreach (var xdbRows in tableToConvert)
            {
                // If ObjectNode or its parent is null, the ?. chain skips the removal without
                // raising an error.
                if (!xdbRows.ObjectByName.ContainsKey("EncodedCells"))
                    xdbRows?.ObjectNode?.Parent?.Remove();
            }

            return document;
        }
    }
}
