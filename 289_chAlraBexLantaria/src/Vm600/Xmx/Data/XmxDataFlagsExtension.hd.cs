using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
	public static partial class XmxDataFlagsExtension
	{
		public static IEnumerable<string> ToLantariaError(this XmxDataFlags flags)
		{
			List<string> errors = new List<string>();
			foreach (XmxDataFlags flag in Enum.GetValues(typeof(XmxDataFlags)).Cast<XmxDataFlags>())
			{
				if ((flags & flag) != 0 && ((flag & FAILURE_MASK) != 0 || (flag & UNCERTAIN_MASK) != 0))
				{
					errors.Add(flag.ToString());
				}
			}
			return errors;
		}
	}
}
