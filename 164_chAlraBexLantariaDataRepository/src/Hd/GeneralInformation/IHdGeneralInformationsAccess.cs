using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation
{
    /// <summary>
    /// Moves general repository information in and out as an HdGeneralInformations structure.
    /// </summary>
    public interface IHdGeneralInformationsAccess : IGeneralInformationsAccess
    {
        /// <summary>
        /// Exports data from a repository to a formalized structure.
        /// </summary>
        HdGeneralInformations Export();

        /// <summary>
        /// Generates a repository from the information provided by the import function.
        /// </summary>
        void Import(HdGeneralInformations generalInformations, DateTime creationTime);
    }
}
