/*
 * Maps each of the three ShaftCenterlinePlotOrigin values to its localized display text from the
 * plot resources. Any other value, such as an arbitrary integer cast to the enum, throws
 * NotSupportedException with that value in the message.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public static class ShaftCenterlinePlotOriginExtension
	{
    	public static String ToLocalizedString(this ShaftCenterlinePlotOrigin shaftCenterlinePlotOrigin)
    	{
    		switch (shaftCenterlinePlotOrigin)
    		{
    			case ShaftCenterlinePlotOrigin.Top:
    				return Resources.ShaftCenterlinePlotOrigin_Top;
    			case ShaftCenterlinePlotOrigin.Centre:
    				return Resources.ShaftCenterlinePlotOrigin_Centre;
    			case ShaftCenterlinePlotOrigin.Bottom:
    				return Resources.ShaftCenterlinePlotOrigin_Bottom;
    			default:
    				throw new NotSupportedException(
    					String.Format("A ShaftCenterlinePlotOrigin with value {0} is not supported.",
    					              shaftCenterlinePlotOrigin));
    		}
    	}
	}
}
