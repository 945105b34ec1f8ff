/*
 * Exports a module's configuration through the generic export action: the module is written to a
 * stream, and the resulting document is checked by the XMSI device validator.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal class XmsiModuleConfigurationWriter : ExportDeviceConfigurationTreeNodeAction<DmsXmsiModule> {
    public XmsiModuleConfigurationWriter()
      : base(StringTable.Get(45414)) {
    }

    protected override void WriteForDevice(DmsXmsiModule module, Stream stream) {
        XmsiDeviceConfiguration.WriteForDevice(module, stream);
    }

    protected override void Validate(XDocument document,
                      out IEnumerable<String> result) {
        // The validator's boolean result is not passed on; only the result messages in the out
        // parameter reach the caller.
        XmsiDeviceConfiguration.Instance.ValidateDeviceConfiguration(document,
                                                                out result);
    }
}
