/*
 * Keeps a process-wide list of copy destination descriptors that callers add to and read back.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public static class GuiDataRepositoryCopyDestinationTypeDescriptorProvider
    {
        #region Data

        // Data

        private static readonly List<IGuiDataRepositoryCopyDestinationTypeDescriptor> m_descriptors = new();

        #endregion

        #region Public

        // Public Methods

        public static void RegisterDataRepositoryCopyDestinationDescriptor(IGuiDataRepositoryCopyDestinationTypeDescriptor descriptor)
        {
            // There is no check for null or duplicates; each call appends, keeping registration
            // order.
            m_descriptors.Add(descriptor);
        }

        public static IEnumerable<IGuiDataRepositoryCopyDestinationTypeDescriptor> GetDataRepositoryCopyDestinationDescriptors()
        {
            // Returns the live list itself, so later registrations show up through an earlier
            // result.
            return m_descriptors;
        }

        #endregion
    }
}
