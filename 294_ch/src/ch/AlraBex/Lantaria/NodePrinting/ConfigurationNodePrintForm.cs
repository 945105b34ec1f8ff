using System;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;

namespace ch.AlraBex.Lantaria.NodePrinting
{
    public class ConfigurationNodePrintForm : PrintPreviewFormEx
    {
        public ConfigurationNodePrintForm(ConfigurationNodePrinter printer)
            : base(CreatePrintingSystem(printer))
        {
        }

        private static PrintingSystem CreatePrintingSystem(ConfigurationNodePrinter printer)
        {
            if (printer == null)
            {
                throw new ArgumentNullException(nameof(printer));
            }
            PrintingSystem printingSystem = new PrintingSystem();
            printer.CreateDocument(printingSystem);
            return printingSystem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrintingSystem.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
