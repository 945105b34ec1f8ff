using System.Drawing;

namespace ch.AlraBex.Lantaria.Print
{
    public interface IPrintableItem
    {
        Image Element { get; }

        IPrintableContainer PrintableContainer { get; set; }
    }
}
