/*
 * Declares the "XTRAN_INPUT" configuration node type with no child types.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

internal class DmsXtranNodeTypes {
    public static readonly ConfigurationNodeType DmsXtranInputChannel = new ConfigurationNodeType("XTRAN_INPUT", new ConfigurationNodeType[0]);
}
