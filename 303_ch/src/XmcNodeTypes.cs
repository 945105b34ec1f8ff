/*
 * Declares the "XMC_InputChannel" configuration node type with no child types.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

internal class XmcNodeTypes {
    public static readonly ConfigurationNodeType XmcInputChannel = new ConfigurationNodeType("XMC_InputChannel", new ConfigurationNodeType[0]);
}
