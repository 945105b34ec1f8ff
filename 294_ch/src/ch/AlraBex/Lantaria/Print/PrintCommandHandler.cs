using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

namespace ch.AlraBex.Lantaria.Print
{
    public class PrintCommandHandler : ICommandHandler
    {
        private readonly CompositeLink m_link;

        public event EventHandler<EventArgs<PrinterSettings>> PrinterSettingsChanged;

        public PrintCommandHandler(CompositeLink link)
        {
            m_link = link;
        }

        public bool CanHandleCommand(PrintingSystemCommand command, IPrintControl printControl)
        {
            return command == PrintingSystemCommand.Print || command == PrintingSystemCommand.PrintDirect;
        }

        public void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl printControl, ref bool handled)
        {
            if (!CanHandleCommand(command, printControl))
            {
                return;
            }
            PrinterSettings printerSettings = new PrinterSettings();
            if (command == PrintingSystemCommand.Print)
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.PrinterSettings = printerSettings;
                    printDialog.AllowSomePages = true;
                    printDialog.UseEXDialog = true;
                    if (printDialog.ShowDialog() != DialogResult.OK)
                    {
                        handled = true;
                        return;
                    }
                    printerSettings = printDialog.PrinterSettings;
                }
            }
            PrinterSettingsChanged?.Invoke(this, new EventArgs<PrinterSettings>(printerSettings));
            m_link.Print(printerSettings.PrinterName);
            handled = true;
        }
    }
}
