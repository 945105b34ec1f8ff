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

        internal static string AxisSystem_AddCurve_Collection_already_contains_axis {
            get {
                return ResourceManager.GetString("AxisSystem_AddCurve_Collection_already_contains_axis", resourceCulture);
            }
        }

        internal static string AxisSystem_AddCurve_Collection_already_contains_manager {
            get {
                return ResourceManager.GetString("AxisSystem_AddCurve_Collection_already_contains_manager", resourceCulture);
            }
        }

        internal static string AxisSystem_AxisSystem_plotModel_cannot_be_null {
            get {
                return ResourceManager.GetString("AxisSystem_AxisSystem_plotModel_cannot_be_null", resourceCulture);
            }
        }

        internal static string AxisSystem_CreateCurveDimension_Dimension_not_supported {
            get {
                return ResourceManager.GetString("AxisSystem_CreateCurveDimension_Dimension_not_supported", resourceCulture);
            }
        }

        internal static string AxisSystem_RemoveAxis_Invalid_operation {
            get {
                return ResourceManager.GetString("AxisSystem_RemoveAxis_Invalid_operation", resourceCulture);
            }
        }

        internal static string AxisSystem_RemoveCurve_Collection_does_not_contain_curve_manager {
            get {
                return ResourceManager.GetString("AxisSystem_RemoveCurve_Collection_does_not_contain_curve_manager", resourceCulture);
            }
        }

        internal static string AxisSystem_SetDimensionAxis_Dimension_axis_incompatible_with_dimension_type {
            get {
                return ResourceManager.GetString("AxisSystem_SetDimensionAxis_Dimension_axis_incompatible_with_dimension_type", resourceCulture);
            }
        }

        internal static string CannotHandleLinkedMachineSeries {
            get {
                return ResourceManager.GetString("CannotHandleLinkedMachineSeries", resourceCulture);
            }
        }

        internal static string Chart_Exception_DimensionValueTypeNotSupported {
            get {
                return ResourceManager.GetString("Chart_Exception_DimensionValueTypeNotSupported", resourceCulture);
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

        internal static string ID_NOT_SUPPORTED_UNIT_IS {
            get {
                return ResourceManager.GetString("ID_NOT_SUPPORTED_UNIT_IS", resourceCulture);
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

        internal static string Message_error_WrongAxisGroup {
            get {
                return ResourceManager.GetString("Message_error_WrongAxisGroup", resourceCulture);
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

        internal static string XmlSerializer_AxisItem_Missing_AxisId {
            get {
                return ResourceManager.GetString("XmlSerializer_AxisItem_Missing_AxisId", resourceCulture);
            }
        }

        internal static string XmlSerializer_AxisItem_Missing_Id {
            get {
                return ResourceManager.GetString("XmlSerializer_AxisItem_Missing_Id", resourceCulture);
            }
        }

        internal static string XmlSerializer_Invalid_SubAreaComponentType {
            get {
                return ResourceManager.GetString("XmlSerializer_Invalid_SubAreaComponentType", resourceCulture);
            }
        }

        internal static string XmlSerializer_SubAreaComponentType_mandatory {
            get {
                return ResourceManager.GetString("XmlSerializer_SubAreaComponentType_mandatory", resourceCulture);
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
