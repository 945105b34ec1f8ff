/*
 * Declares a factory that checks whether a reduction descriptor and content identifier suit it,
 * and creates a matching CSV package reducer.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface ICsvTransferablePackageReducerFactory
    {
    #region " methods "
        ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier);

        bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier);

    #endregion

    }
}
