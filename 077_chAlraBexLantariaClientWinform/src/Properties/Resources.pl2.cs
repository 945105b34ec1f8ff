namespace ch.AlraBex.Lantaria.Client.Winform.Properties {
    internal partial class Resources {
        internal static string DIALOG_FILTER_VMZ {
            get {
                return ResourceManager.GetString("DIALOG_FILTER_VMZ", resourceCulture);
            }
        }

        internal static string ERROR_BACKUP_FAILED {
            get {
                return ResourceManager.GetString("ERROR_BACKUP_FAILED", resourceCulture);
            }
        }

        internal static string ERROR_CANNOT_CHECK_PROJECT_VERSION {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_CHECK_PROJECT_VERSION", resourceCulture);
            }
        }

        internal static string ERROR_PROJECT_CANNOT_CREATE_READON_COPY {
            get {
                return ResourceManager.GetString("ERROR_PROJECT_CANNOT_CREATE_READON_COPY", resourceCulture);
            }
        }

        internal static string ERROR_PROJECT_DOES_NOT_CONTAIN_CORE_PROJECT {
            get {
                return ResourceManager.GetString("ERROR_PROJECT_DOES_NOT_CONTAIN_CORE_PROJECT", resourceCulture);
            }
        }

        internal static string ERROR_READPROJECTCORE_MESSAGE {
            get {
                return ResourceManager.GetString("ERROR_READPROJECTCORE_MESSAGE", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_DOCUMENT_LAYOUT {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_DOCUMENT_LAYOUT", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_GUI_OBJECTS {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_GUI_OBJECTS", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_GUI_OBJECT_KEY {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_GUI_OBJECT_KEY", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_GUI_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_GUI_OBJECT_TYPE", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_GUI_OBJECT_TYPE_COULD_NOT_BE_FOUND {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_GUI_OBJECT_TYPE_COULD_NOT_BE_FOUND", resourceCulture);
            }
        }

        internal static string ERROR_READ_PROJECT_LAYOUT {
            get {
                return ResourceManager.GetString("ERROR_READ_PROJECT_LAYOUT", resourceCulture);
            }
        }

        internal static string MBOX_APP_CONTINUE {
            get {
                return ResourceManager.GetString("MBOX_APP_CONTINUE", resourceCulture);
            }
        }
    }
}
