using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Print
{
    public class PrintableLink : Link
    {
        public IPrintableItem PrintableItem { get; private set; }

        public string Title { get; private set; }

        public PrintableLink(IPrintableItem printableItem, string title)
        {
            PrintableItem = printableItem;
            Title = title;
        }
    }
}
