namespace ch.AlraBex.Lantaria.Client.Plot.Properties {
    internal partial class Resources {
        internal static string AXD_ADDED_POINTS_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("AXD_ADDED_POINTS_OUT_OF_RANGE", resourceCulture);
            }
        }

        internal static string AXD_INVALID_VALUE_FOR_ADDED_POINTS {
            get {
                return ResourceManager.GetString("AXD_INVALID_VALUE_FOR_ADDED_POINTS", resourceCulture);
            }
        }

        internal static string AXD_INVALID_VALUE_FOR_REMOVED_POINTS {
            get {
                return ResourceManager.GetString("AXD_INVALID_VALUE_FOR_REMOVED_POINTS", resourceCulture);
            }
        }

        internal static string AXD_INVALID_VALUE_FOR_UPDATED_POINTS {
            get {
                return ResourceManager.GetString("AXD_INVALID_VALUE_FOR_UPDATED_POINTS", resourceCulture);
            }
        }

        internal static string AXD_REMOVED_POINTS_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("AXD_REMOVED_POINTS_OUT_OF_RANGE", resourceCulture);
            }
        }

        internal static string AddDataRequestEventArgs_DataIdentifiersMustNotBeNull {
            get {
                return ResourceManager.GetString("AddDataRequestEventArgs_DataIdentifiersMustNotBeNull", resourceCulture);
            }
        }

        internal static string AddDataToExternalDocumentRequestType_Normal {
            get {
                return ResourceManager.GetString("AddDataToExternalDocumentRequestType_Normal", resourceCulture);
            }
        }

        internal static string AddDataToExternalDocumentRequestType_Seismica {
            get {
                return ResourceManager.GetString("AddDataToExternalDocumentRequestType_Seismica", resourceCulture);
            }
        }

        internal static string CannotHandleLinkedMachineSeries {
            get {
                return ResourceManager.GetString("CannotHandleLinkedMachineSeries", resourceCulture);
            }
        }

        internal static string CouldNotFindCorrespondingAxisSystem {
            get {
                return ResourceManager.GetString("CouldNotFindCorrespondingAxisSystem", resourceCulture);
            }
        }

        internal static string DA_INVALID_SERIES_TYPE {
            get {
                return ResourceManager.GetString("DA_INVALID_SERIES_TYPE", resourceCulture);
            }
        }

        internal static string DataCursorOwner1BaseDimension_CanHandleDataCursorForSeries {
            get {
                return ResourceManager.GetString("DataCursorOwner1BaseDimension_CanHandleDataCursorForSeries", resourceCulture);
            }
        }

        internal static string DocumentModel_ReadXml_UnparseableSortIndex {
            get {
                return ResourceManager.GetString("DocumentModel_ReadXml_UnparseableSortIndex", resourceCulture);
            }
        }

        internal static string DocumentType_DuplicatedId {
            get {
                return ResourceManager.GetString("DocumentType_DuplicatedId", resourceCulture);
            }
        }

        internal static string ERROR_MSG_POLAR_MODEL_CASTING {
            get {
                return ResourceManager.GetString("ERROR_MSG_POLAR_MODEL_CASTING", resourceCulture);
            }
        }

        internal static string ERROR_MSG_SPECTRUM_MODEL_CASTING {
            get {
                return ResourceManager.GetString("ERROR_MSG_SPECTRUM_MODEL_CASTING", resourceCulture);
            }
        }

        internal static string EXCEPTION_DUPLICATE_KEY_ENTRY {
            get {
                return ResourceManager.GetString("EXCEPTION_DUPLICATE_KEY_ENTRY", resourceCulture);
            }
        }

        internal static string EXCEPTION_KEY_NOT_FOUND {
            get {
                return ResourceManager.GetString("EXCEPTION_KEY_NOT_FOUND", resourceCulture);
            }
        }

        internal static string FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage {
            get {
                return ResourceManager.GetString("FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage", resourceCulture);
            }
        }

        internal static string InvalidSubDataEntity {
            get {
                return ResourceManager.GetString("InvalidSubDataEntity", resourceCulture);
            }
        }

        internal static string LantariaCurveInvalidDimensionType {
            get {
                return ResourceManager.GetString("LantariaCurveInvalidDimensionType", resourceCulture);
            }
        }

        internal static string LantariaCurveInvalidDimensionTypeAngle {
            get {
                return ResourceManager.GetString("LantariaCurveInvalidDimensionTypeAngle", resourceCulture);
            }
        }

        internal static string LantariaCurveSeriesMustBeRotorSeries {
            get {
                return ResourceManager.GetString("LantariaCurveSeriesMustBeRotorSeries", resourceCulture);
            }
        }

        internal static string LantariaErrorNotRotorSeries {
            get {
                return ResourceManager.GetString("LantariaErrorNotRotorSeries", resourceCulture);
            }
        }

        internal static string PMSA_SeriesId_ExistsInAxisSystemMap {
            get {
                return ResourceManager.GetString("PMSA_SeriesId_ExistsInAxisSystemMap", resourceCulture);
            }
        }

        internal static string STR_BEGINNING_OF_ELAPSED_TIME_NOT_FOUND {
            get {
                return ResourceManager.GetString("STR_BEGINNING_OF_ELAPSED_TIME_NOT_FOUND", resourceCulture);
            }
        }

        internal static string S_0016 {
            get {
                return ResourceManager.GetString("S_0016", resourceCulture);
            }
        }

        internal static string SeriesAddedEventArgs_SeriesMustNotBeNull {
            get {
                return ResourceManager.GetString("SeriesAddedEventArgs_SeriesMustNotBeNull", resourceCulture);
            }
        }

        internal static string SeriesRemovedEventArgs_SeriesMustNotBeNull {
            get {
                return ResourceManager.GetString("SeriesRemovedEventArgs_SeriesMustNotBeNull", resourceCulture);
            }
        }

        internal static string WCPSASM_XYProjection_MoreThanOneCurve {
            get {
                return ResourceManager.GetString("WCPSASM_XYProjection_MoreThanOneCurve", resourceCulture);
            }
        }

        internal static string measurementDataTypeNotSupported {
            get {
                return ResourceManager.GetString("measurementDataTypeNotSupported", resourceCulture);
            }
        }

        internal static string singleDataAxisSystemNotTheSame {
            get {
                return ResourceManager.GetString("singleDataAxisSystemNotTheSame", resourceCulture);
            }
        }
    }
}
