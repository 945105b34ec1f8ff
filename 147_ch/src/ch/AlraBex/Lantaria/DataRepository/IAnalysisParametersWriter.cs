using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to writer <see cref="IAnalysisParameterItem"/>
    /// in the <see cref="IDataRepository"/>.
    /// </summary>
    public interface IAnalysisParametersWriter
    {
        /// <summary>
        /// Write a new <see cref="IAnalysisParameterItem"/> to the <see cref="IDataRepository"/>.
        /// </summary>
        /// <remarks>
        /// Does not allow to write again an <see cref="IAnalysisParameterItem"/>, 
        /// <para>
        /// Returns an <see cref="LantariaItemNotificationType"/>, which provides informations to help the caller
        /// decide how to proceed with the data : i.e the action to perform on the <see cref="RawDataCache"/>.
        /// </para>
        /// 
        /// </remarks>
        LantariaItemNotificationType Write(IAnalysisParameterItem item);


        /// <summary>
        /// Deletes an analysisParameterItem from the DataRepository.
        /// </summary>
        void Delete(IAnalysisParameterItem item);
    }
}
