/*
 * Exposes bitmaps and localized strings embedded in this assembly as static properties. Each
 * property reads through the ResourceManager property, which builds its manager on first use. Each
 * property also passes the shared culture field, so one assignment to Culture changes every later
 * lookup. Most resource keys come from StringTable.Get with a number, while two string properties
 * use their own names through nameof. Bitmap properties cast the GetObject result, and string
 * properties return GetString directly.
 */
namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Properties {
    


    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um membro, edite o arquivo .ResX e execute o ResGen
    // novamente com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        /// <summary>
        /// Holds the manager built on the first read of ResourceManager and stays null until then.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Holds the culture passed to every lookup below; while it is null, ResourceManager falls
        /// back to the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so no instance state is set up here.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only on the first read; later reads reuse the cached
                // instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name comes from StringTable and is looked up in this class's own
                    // assembly, so it must match the name of an embedded .resources stream there
                    // or lookups fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(31689), typeof(Resources).Assembly);
                    // Builds the manager in a local first, so the field is only assigned a fully
                    // constructed instance.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recurso fortemente tipado usando esta classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null unless a caller has assigned a culture.
                return resourceCulture;
            }
            set {
                // Affects every property below, since each one passes resourceCulture; assigning
                // null returns lookups to the current UI culture.
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap circle_blue {
            get {
                // GetObject returns null for a missing key, and the cast passes that null through;
                // a resource of another type under this key makes the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject(StringTable.Get(30946), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_green {
            get {
                // Uses the same lookup and cast as circle_blue, with a different StringTable key.
                object obj = ResourceManager.GetObject(StringTable.Get(30934), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_grey {
            get {
                // Uses the same lookup and cast as the other circle bitmaps; only the key differs.
                object obj = ResourceManager.GetObject(StringTable.Get(30939), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_orange {
            get {
                // Uses the same lookup and cast as the other circle bitmaps; only the key differs.
                object obj = ResourceManager.GetObject(StringTable.Get(30927), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_red {
            get {
                // Uses the same lookup and cast as the other circle bitmaps; only the key differs.
                object obj = ResourceManager.GetObject(StringTable.Get(30897), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_yellow {
            get {
                // Uses the same lookup and cast as the other circle bitmaps; only the key differs.
                object obj = ResourceManager.GetObject(StringTable.Get(30884), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Code_407_ProcessingControl_AT {
            get {
                // nameof yields the literal text Code_407_ProcessingControl_AT, so renaming this
                // property also changes the key and breaks the lookup unless the .resx entry is
                // renamed too.
                return ResourceManager.GetString(nameof(Code_407_ProcessingControl_AT), resourceCulture);
            }
        }
        
        internal static string Code407ProcessingControl407 {
            get {
                // As with the property above, the key is the property's own name, so both must be
                // renamed together.
                return ResourceManager.GetString(nameof(Code407ProcessingControl407), resourceCulture);
            }
        }
        
        internal static string DsiStatus_ActiveStatus {
            get {
                // Unlike the two nameof properties above, the key comes from StringTable, so
                // renaming this property leaves the lookup unchanged.
                return ResourceManager.GetString(StringTable.Get(30870), resourceCulture);
            }
        }
        
        internal static string DsiStatus_CombinedStatus {
            get {
                // GetString searches the given culture, then its parent cultures, then the neutral
                // resources, and returns null if the key is found in none of them.
                return ResourceManager.GetString(StringTable.Get(30849), resourceCulture);
            }
        }
        
        internal static string DsiStatus_DsiMasterReceivedStatus {
            get {
                // GetString throws InvalidOperationException if the resource under this key is not
                // a string.
                return ResourceManager.GetString(StringTable.Get(32614), resourceCulture);
            }
        }
        
        internal static string DsiStatus_LocalContacts {
            get {
                return ResourceManager.GetString(StringTable.Get(32580), resourceCulture);
            }
        }
        
        internal static string DsiStatus_NotActiveStatus {
            get {
                // Looks up the counterpart of DsiStatus_ActiveStatus under its own StringTable
                // key.
                return ResourceManager.GetString(StringTable.Get(32572), resourceCulture);
            }
        }
        
        internal static string DsiStatus_XnpCommands {
            get {
                return ResourceManager.GetString(StringTable.Get(32530), resourceCulture);
            }
        }
        
        internal static string DsiStatusControl_Active {
            get {
                // DsiStatusControl_Active and DsiStatusControl_Inactive read separate keys, so
                // each must exist in the .resx for every supported culture, or the lookup falls
                // back as described above.
                return ResourceManager.GetString(StringTable.Get(32524), resourceCulture);
            }
        }
        
        internal static string DsiStatusControl_Inactive {
            get {
                return ResourceManager.GetString(StringTable.Get(32740), resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                // Reads a single general label string that is not tied to any status group.
                return ResourceManager.GetString(StringTable.Get(32730), resourceCulture);
            }
        }
        
        internal static string LogicalFunctionControl_False {
            get {
                // LogicalFunctionControl_False and LogicalFunctionControl_True read two
                // independent keys; nothing here ties them together.
                return ResourceManager.GetString(StringTable.Get(32718), resourceCulture);
            }
        }
        
        internal static string LogicalFunctionControl_True {
            get {
                return ResourceManager.GetString(StringTable.Get(32675), resourceCulture);
            }
        }
        
        internal static string OutputType_Amplitude {
            get {
                // Each OutputType property reads its own key; adding an output type means adding
                // both a property and a .resx entry.
                return ResourceManager.GetString(StringTable.Get(32647), resourceCulture);
            }
        }
        
        internal static string OutputType_Frequency {
            get {
                return ResourceManager.GetString(StringTable.Get(32368), resourceCulture);
            }
        }
        
        internal static string OutputType_Orientation {
            get {
                return ResourceManager.GetString(StringTable.Get(32365), resourceCulture);
            }
        }
        
        internal static string OutputType_Phase {
            get {
                return ResourceManager.GetString(StringTable.Get(32324), resourceCulture);
            }
        }
        
        internal static string ProcessingControl_CheckOnOtherModule {
            get {
                // Reads through the same culture field as all other properties, so the Culture
                // setting applies here too.
                return ResourceManager.GetString(StringTable.Get(32309), resourceCulture);
            }
        }
        
        internal static string ProcessingControl_SensorNotOk {
            get {
                return ResourceManager.GetString(StringTable.Get(32269), resourceCulture);
            }
        }
        
        internal static string ProcessingControl_SensorOk {
            get {
                return ResourceManager.GetString(StringTable.Get(28782), resourceCulture);
            }
        }
        
        internal static string RelayStatus_ActivatedStatus {
            get {
                // The activated and not-activated relay strings use separate StringTable keys.
                return ResourceManager.GetString(StringTable.Get(28730), resourceCulture);
            }
        }
        
        internal static string RelayStatus_LatchedStatus {
            get {
                // The latched and not-latched relay strings use separate StringTable keys.
                return ResourceManager.GetString(StringTable.Get(28702), resourceCulture);
            }
        }
        
        internal static string RelayStatus_NdeStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(27636), resourceCulture);
            }
        }
        
        internal static string RelayStatus_NeStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(27630), resourceCulture);
            }
        }
        
        internal static string RelayStatus_NotActivatedStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(27611), resourceCulture);
            }
        }
        
        internal static string RelayStatus_NotLatchedStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(27560), resourceCulture);
            }
        }
        
        internal static string RelayStatusControl_False {
            get {
                // RelayStatusControl_False and RelayStatusControl_True read keys distinct from the
                // RelayStatus_ strings above.
                return ResourceManager.GetString(StringTable.Get(27533), resourceCulture);
            }
        }
        
        internal static string RelayStatusControl_True {
            get {
                return ResourceManager.GetString(StringTable.Get(27234), resourceCulture);
            }
        }
        
        internal static string SensorBypassStatus_Bypassed {
            get {
                // The bypassed and not-bypassed sensor strings read separate keys.
                return ResourceManager.GetString(StringTable.Get(27226), resourceCulture);
            }
        }
        
        internal static string SensorBypassStatus_NotBypassed {
            get {
                return ResourceManager.GetString(StringTable.Get(27198), resourceCulture);
            }
        }
        
        internal static string UnknownStatus {
            get {
                // Is looked up like any other string; no code here substitutes it when another
                // lookup returns null.
                return ResourceManager.GetString(StringTable.Get(27147), resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                // Uses the same GetString lookup as the rest, so a missing key yields null rather
                // than an exception.
                return ResourceManager.GetString(StringTable.Get(27389), resourceCulture);
            }
        }
    }
}
