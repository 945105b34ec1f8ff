namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.AccessRights.ChangePassword
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class AccessRightsChangePasswordResources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AccessRightsChangePasswordResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(global::EmbeddedStrings.Get(29374), typeof(AccessRightsChangePasswordResources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap DescriptorIcon
        {
            get
            {
                object obj = ResourceManager.GetObject(global::EmbeddedStrings.Get(29238), resourceCulture);

                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DescriptorText
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(29241), resourceCulture);
            }
        }

        internal static string HostLongDescription
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(29138), resourceCulture);
            }
        }

        internal static string HostShortDescription
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(29062), resourceCulture);
            }
        }

        internal static string LoginFailedErrorTitle
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(29044), resourceCulture);
            }
        }

        internal static string Msg_AdminPasswordsDoNotMatch
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(29006), resourceCulture);
            }
        }

        internal static string Msg_LoginFailed
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28963), resourceCulture);
            }
        }

        internal static string Msg_MasterPasswordsDoNotMatch
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28979), resourceCulture);
            }
        }

        internal static string Msg_ServerConnectError
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28949), resourceCulture);
            }
        }

        internal static string PasswordsDoNotMatchErrorTitle
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28908), resourceCulture);
            }
        }

        internal static string ServerConnectErrorTitle
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28878), resourceCulture);
            }
        }

        internal static string ServerLongDescription
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28838), resourceCulture);
            }
        }

        internal static string ServerShortDescription
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28848), resourceCulture);
            }
        }

        internal static string UserLevelErrorMsg
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28811), resourceCulture);
            }
        }

        internal static string WizardDialogText
        {
            get
            {
                return ResourceManager.GetString(global::EmbeddedStrings.Get(28825), resourceCulture);
            }
        }
    }
}
