namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class ImportCsv {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImportCsv() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(59461), typeof(ImportCsv).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        
        public static string ColumnMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(59395), resourceCulture);
            }
        }
        
        public static string ColumnType {
            get {
                return ResourceManager.GetString(StringTable.Get(59441), resourceCulture);
            }
        }
        
        public static string CopyToClipboard {
            get {
                return ResourceManager.GetString(StringTable.Get(59450), resourceCulture);
            }
        }
        
        public static string CsvImportUnknownError {
            get {
                return ResourceManager.GetString(StringTable.Get(59434), resourceCulture);
            }
        }
        
        public static string Delimiter {
            get {
                return ResourceManager.GetString(StringTable.Get(59580), resourceCulture);
            }
        }
        
        public static string Delimiter_Comma {
            get {
                return ResourceManager.GetString(StringTable.Get(59558), resourceCulture);
            }
        }
        
        public static string Delimiter_Other {
            get {
                return ResourceManager.GetString(StringTable.Get(71510), resourceCulture);
            }
        }
        
        public static string Delimiter_Semicolon {
            get {
                return ResourceManager.GetString(StringTable.Get(71494), resourceCulture);
            }
        }
        
        public static string Delimiter_Tab {
            get {
                return ResourceManager.GetString(StringTable.Get(71538), resourceCulture);
            }
        }
        
        public static string DuplicateExistingItems {
            get {
                return ResourceManager.GetString(StringTable.Get(71520), resourceCulture);
            }
        }
        
        public static string ErrorFoundInCsv {
            get {
                return ResourceManager.GetString(StringTable.Get(71449), resourceCulture);
            }
        }
        
        public static string ExistingItemsAction {
            get {
                return ResourceManager.GetString(StringTable.Get(71433), resourceCulture);
            }
        }
        
        public static string FileEncoding {
            get {
                return ResourceManager.GetString(StringTable.Get(71458), resourceCulture);
            }
        }
        
        public static string Import_UnknownError {
            get {
                return ResourceManager.GetString(StringTable.Get(71633), resourceCulture);
            }
        }
        
        public static string ImportButton {
            get {
                return ResourceManager.GetString(StringTable.Get(71629), resourceCulture);
            }
        }
        
        public static string ImportingProcessingBlockCountMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(71664), resourceCulture);
            }
        }
        
        public static string ImportingStatesGroupCountMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(71583), resourceCulture);
            }
        }
        
        public static string InvalidOtherDelimiter {
            get {
                return ResourceManager.GetString(StringTable.Get(71614), resourceCulture);
            }
        }
        
        public static string NoIssueFoundInCsv {
            get {
                return ResourceManager.GetString(StringTable.Get(71252), resourceCulture);
            }
        }
        
        public static string SuccessProcessingBlockImportMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(71238), resourceCulture);
            }
        }
        
        public static string SuccessStatesGroupImportMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(71194), resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString(StringTable.Get(71226), resourceCulture);
            }
        }
        
        public static string UpdateExistingItems {
            get {
                return ResourceManager.GetString(StringTable.Get(71383), resourceCulture);
            }
        }
        
        public static string WarningsFoundInCsv {
            get {
                return ResourceManager.GetString(StringTable.Get(71299), resourceCulture);
            }
        }
    }
}
