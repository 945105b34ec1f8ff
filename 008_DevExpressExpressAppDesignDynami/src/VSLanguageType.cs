/*
 * Internal enum with three values: CS, VB and None.
 */
namespace DevExpress.ExpressApp.Design.DynamicTypesManager {
    internal enum VSLanguageType {
        CS,
        VB,
        None
    }
}
