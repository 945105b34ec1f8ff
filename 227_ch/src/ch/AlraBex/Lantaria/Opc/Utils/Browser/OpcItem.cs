/*
 * Reads one OPC item's definition from a connected server. GetDefinition resolves the item ID,
 * asks which properties the item has and fetches all their values in one batch. The eight standard
 * property IDs are stored in typed properties. Every other property goes into ItemProperties
 * together with its description, data type and error text. Each property is handled in its own try
 * block, so one bad value is logged without stopping the rest.
 */
using ch.AlraBex.Lantaria.Opc.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using OPCDA;
using OPCDA.NET;
using OPC;

namespace ch.AlraBex.Lantaria.Opc.Utils.Browser
{
    public class OpcItem
    {
        /// <summary>
        /// Standard OPC DA property IDs. Any ID not listed here ends up in ItemProperties.
        /// </summary>
        private const int OPC_ITEM_TYPE = 1;
        private const int OPC_ITEM_VALUE = 2;
        private const int OPC_ITEM_QUALITY = 3;
        private const int OPC_ITEM_TIMESTAMP = 4;
        private const int OPC_ITEM_ACCESS_RIGHTS = 5;
        private const int OPC_ITEM_SERVER_SCAN_RATE = 6;
        private const int OPC_ITEM_EU_TYPE = 7;
        private const int OPC_ITEM_EU_INFO = 8;

        public VarEnum ItemType { get; private set; }

        public string ItemAccessRights { get; private set; }

        public string ItemEngineeringUnitType { get; private set; }

        public string ItemEngineeringUnitInfo { get; private set; }

        public string ItemServerScanRate { get; private set; }

        public object ItemInstantaneousValue { get; private set; }

        public DateTime ItemInstantaneousTimestamp { get; private set; }

        public object ItemInstantaneousQuality { get; private set; }

        public string Name { get; }

        public string ItemId { get; private set; }

        public OpcBranch Parent { get; set; }

        public List<OpcBrowseElementProperty> ItemProperties { get; } = new();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcItem));

        public OpcItem(OpcBranch parent, string name)
        {
            Parent = parent;
            Name = name;
        }

        /// <summary>
        /// The caller must pass a connected server. Exceptions from GetItemID,
        /// QueryAvailableProperties and GetItemProperties are not caught here. If the server
        /// returns no property list, nothing is filled in and every property keeps its default
        /// value.
        /// </summary>
        internal void GetDefinition(OPCDA.NET.OpcServer server)
        {
            ItemId = server.GetItemID(Name);

            server.QueryAvailableProperties(ItemId, out var itemProperties);

            if (itemProperties != null)
            {
                // The IDs are copied in the server's order, so propertyData[i] answers
                // itemProperties[i]. For example, IDs {1, 2, 5000} give propertyData[2] for ID
                // 5000, which goes to the default branch.
                int[] propertyIds = new int[itemProperties.Length];
                ItemPropertyData[] propertyData;

                for (int i = 0; i < itemProperties.Length; i++)
                {
                    propertyIds[i] = itemProperties[i].PropertyID;
                }

                server.GetItemProperties(ItemId, propertyIds, out propertyData);

                for (int i = 0; i < itemProperties.Length; i++)
                {
                    // A cast or conversion failure on one property is caught and logged, and the
                    // loop moves on to the next index.
                    try
                    {
                        switch (itemProperties[i].PropertyID)
                        {
                            case OPC_ITEM_VALUE:
                                // A null Data leaves the property at its previous value, which for
                                // a fresh item is the type's default.
                                if (propertyData[i].Data != null)
                                {
                                    ItemInstantaneousValue = propertyData[i].Data;
                                }
                                break;
                            case OPC_ITEM_QUALITY:
                                if (propertyData[i].Data != null)
                                {
                                    ItemInstantaneousQuality = propertyData[i].Data;
                                }
                                break;
                            case OPC_ITEM_TIMESTAMP:
                                if (propertyData[i].Data != null)
                                {
                                    // The value must already be a DateTime. Any other type throws
                                    // InvalidCastException, which the general catch logs.
                                    ItemInstantaneousTimestamp = (DateTime)propertyData[i].Data;
                                }
                                break;
                            case OPC_ITEM_TYPE:
                                if (propertyData[i].Data != null)
                                {
                                    ItemType = (VarEnum)Convert.ToInt32(propertyData[i].Data);
                                }
                                break;
                            case OPC_ITEM_ACCESS_RIGHTS:
                                if (propertyData[i].Data != null)
                                {
                                    // The numeric rights value is converted to an OPCACCESSRIGHTS
                                    // enum and stored as its name, not as a number.
                                    ItemAccessRights = ((OPCACCESSRIGHTS)Convert.ToInt32(propertyData[i].Data)).ToString();
                                }
                                break;
                            case OPC_ITEM_EU_TYPE:
                                if (propertyData[i].Data != null)
                                {
                                    ItemEngineeringUnitType = ((OPCEUTYPE)Convert.ToInt32(propertyData[i].Data)).ToString();
                                }
                                break;
                            case OPC_ITEM_EU_INFO:
                                if (propertyData[i].Data != null)
                                {
                                    ItemEngineeringUnitInfo = propertyData[i].Data.ToString();
                                }
                                break;
                            case OPC_ITEM_SERVER_SCAN_RATE:
                                if (propertyData[i].Data != null)
                                {
                                    ItemServerScanRate = propertyData[i].Data.ToString();
                                }
                                break;
                            // Non-standard properties keep their raw Data, which may be null. The
                            // item's per-property error code is stored as the message text of an
                            // OPCException.
                            default:
                                ItemProperties.Add(new OpcBrowseElementProperty(itemProperties[i].PropertyID, itemProperties[i].Description, propertyData[i].Data, itemProperties[i].DataType, null, null,
                                    new OPCException(propertyData[i].Error).Message));
                                break;
                        }
                    }
                    catch (OPCException ex)
                    {
                        _logger.Error(ex, string.Format(CultureInfo.InvariantCulture, "OPC Exception raised while getting OpcItem properties [{0}];", ex.Message));
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Unexpected Exception while getting OpcItem properties;");
                    }
                }
            }
        }
    }
}
