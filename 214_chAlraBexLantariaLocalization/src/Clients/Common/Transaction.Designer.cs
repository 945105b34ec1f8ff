namespace ch.AlraBex.Lantaria.Localization.Clients.Common {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Transaction {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Transaction() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Clients.Common.Messages.Transaction", typeof(Transaction).Assembly);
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
        
        public static string MessageTemplatePropertyChangedFromTo {
            get {
                return ResourceManager.GetString("MessageTemplatePropertyChangedFromTo", resourceCulture);
            }
        }
        
        public static string MessageTemplatePropertyChangedTo {
            get {
                return ResourceManager.GetString("MessageTemplatePropertyChangedTo", resourceCulture);
            }
        }
        
        public static string MessageTemplatePropertyEnabledDisabled_Plural {
            get {
                return ResourceManager.GetString("MessageTemplatePropertyEnabledDisabled_Plural", resourceCulture);
            }
        }
        
        public static string MessageTemplatePropertyEnabledDisabled_Singular {
            get {
                return ResourceManager.GetString("MessageTemplatePropertyEnabledDisabled_Singular", resourceCulture);
            }
        }
        
        public static string Status_Disabled {
            get {
                return ResourceManager.GetString("Status_Disabled", resourceCulture);
            }
        }
        
        public static string Status_Enabled {
            get {
                return ResourceManager.GetString("Status_Enabled", resourceCulture);
            }
        }
    }
}
