/*
 * Supplies accordion children: a LibraryInformationViewModel yields a one-item sequence holding
 * its Detail, and any other item yields null.
 */
using System.Collections;
using ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog;
using DevExpress.Xpf.Accordion;

namespace ch.AlraBex.Lantaria.Wpf
{
    public class LibraryInformationSelector : IChildrenSelector
    {
        public IEnumerable SelectChildren(object item)
        {
            if (!(item is LibraryInformationViewModel v)) return null;

            return new[] { v.Detail };
        }
    }
}
