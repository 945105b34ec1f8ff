/*
 * Holds two public integer fields that travel together as a value type, so each copy is
 * independent and both fields start at zero.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
	#region Usings


    #endregion Usings

    #region Struct - CopyRelatedEntityContext
    internal struct CopyRelatedEntityContext
    {
        #region Fields - Public
        public int FaultyPolarParameterTrendNr;

        public int SylberNrOverride;
        #endregion Fields - Public
    }
    #endregion Struct - CopyRelatedEntityContext
}
