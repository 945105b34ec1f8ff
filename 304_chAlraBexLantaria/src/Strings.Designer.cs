namespace ch.AlraBex.Lantaria {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Attribute_SystemName_is_missing_in_root_node_of_the_preferences_file_ {
            get {
                return ResourceManager.GetString("Attribute_SystemName_is_missing_in_root_node_of_the_preferences_file_", resourceCulture);
            }
        }
        
        internal static string Could_not_determine_default_unit_for_preferred_unit_system_name__0__Skipping_quantity__ {
            get {
                return ResourceManager.GetString("Could_not_determine_default_unit_for_preferred_unit_system_name__0__Skipping_quantity__", resourceCulture);
            }
        }
        
        internal static string Could_not_find_angle_convention_system_name__0__in_the_database__Setting_angle_convention_to__Default__ {
            get {
                return ResourceManager.GetString("Could_not_find_angle_convention_system_name__0__in_the_database__Setting_angle_convention_to__Default__", resourceCulture);
            }
        }
        
        internal static string Could_not_find_plot_layout_convention_system_name__0__in_the_database__Setting_plot_layout_convention_to__Default__ {
            get {
                return ResourceManager.GetString("Could_not_find_plot_layout_convention_system_name__0__in_the_database__Setting_plot_layout_convention_to__Default__", resourceCulture);
            }
        }
        
        internal static string Could_not_find_quantity_system_name__0__in_the_database__Skipping_quantity__ {
            get {
                return ResourceManager.GetString("Could_not_find_quantity_system_name__0__in_the_database__Skipping_quantity__", resourceCulture);
            }
        }
        
        internal static string Could_not_find_unit_with_system_name__0__in_database__Skipping_unit_ {
            get {
                return ResourceManager.GetString("Could_not_find_unit_with_system_name__0__in_database__Skipping_unit_", resourceCulture);
            }
        }
        
        internal static string File_does_not_contain_valid_units_preferences_set_ {
            get {
                return ResourceManager.GetString("File_does_not_contain_valid_units_preferences_set_", resourceCulture);
            }
        }
        
        internal static string File_does_not_match_required_xml_format_ {
            get {
                return ResourceManager.GetString("File_does_not_match_required_xml_format_", resourceCulture);
            }
        }
    }
}
