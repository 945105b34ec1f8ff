/*
 * Builds three OPC configuration node types once, in the static constructor. Each is made from an
 * identifier string, a null second argument, a text taken from Opc, and an array of base node
 * types from ConfigurationNodeTypeProvider. The same constructor registers a ResourceManager built
 * from this type with LantariaResourceHelper, so the registration happens on the first access to
 * any member of the class.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Opc;

namespace ch.AlraBex.Lantaria.Configuration.Opc;

using ch.AlraBex.Lantaria.Localization.Packages.Opc;

public static class OpcConfigurationNodeTypeProvider
{
    public static readonly ConfigurationNodeType OpcDevice;

    public static readonly ConfigurationNodeType OpcProcessingBlock;

    public static readonly ConfigurationNodeType OpcDataEntity;

    static OpcConfigurationNodeTypeProvider()
    {
        OpcDevice = new ConfigurationNodeType(
            "OpcDevice",
            null,
            Opc.OpcDevice_Name,
            new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.HardwareDevice });

        OpcProcessingBlock = new ConfigurationNodeType(
            "OpcProcessingBlock",
            null,
            Opc.OpcTagGroup,
            new ConfigurationNodeType[]
            {
                ConfigurationNodeTypeProvider.ProcessingBlock,
                ConfigurationNodeTypeProvider.Point
            });

        OpcDataEntity = new ConfigurationNodeType(
            "OpcDataEntity",
            null,
            Opc.OpcTag,
            new ConfigurationNodeType[] { ConfigurationNodeTypeProvider.ScalarDataEntity });

        LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.Opc.Properties.Resources", new ResourceManager(typeof(OpcConfigurationNodeTypeProvider)));
    }

    /// <summary>
    /// Code that needs the resources before any field has been read must call this method first,
    /// since that call is what starts the registration.
    /// </summary>
    internal  static void Register()
    {
        //This is here only to force static constructor to be called that registers the package resource provider
    }
}
