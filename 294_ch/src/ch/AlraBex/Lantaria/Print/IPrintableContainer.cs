using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Print
{
    public interface IPrintableContainer
    {
        string Title { get; }

        List<IPrintableItem> PrintableItems { get; }

        IPrintableItem ActivePrintableItem { get; }
    }
}
