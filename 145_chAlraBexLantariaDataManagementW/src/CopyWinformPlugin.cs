/*
 * Holds one plugin's copy source and destination descriptors for the Winform copy wizard, set once
 * in the constructor.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public class CopyWinformPlugin
    {
        public IEnumerable<IGuiDataRepositoryCopySourceTypeDescriptor> CopySourceTypeDescriptors { get; private set; }

        public IEnumerable<IGuiDataRepositoryCopyDestinationTypeDescriptor> CopyDestinationTypeDescriptors { get; private set; }

        /// <summary>
        /// A null argument becomes an empty array, so neither property is ever null and callers can
        /// enumerate both directly.
        /// </summary>
        public CopyWinformPlugin(IEnumerable<IGuiDataRepositoryCopySourceTypeDescriptor> copySourceTypeDescriptors,
                                 IEnumerable<IGuiDataRepositoryCopyDestinationTypeDescriptor> copyDestinationTypeDescriptors)
        {
            CopySourceTypeDescriptors = copySourceTypeDescriptors ?? new IGuiDataRepositoryCopySourceTypeDescriptor[0];
            CopyDestinationTypeDescriptors = copyDestinationTypeDescriptors ?? new IGuiDataRepositoryCopyDestinationTypeDescriptor[0];
        }
    }
}
