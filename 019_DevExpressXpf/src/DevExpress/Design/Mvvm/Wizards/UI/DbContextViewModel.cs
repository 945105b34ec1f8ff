/*
 * Presents a discovered data context to the wizard UI. DbContextViewModel builds the selectable
 * providers from the context's EF version and preselects the recommended one. On each provider
 * change it warns if the recommended entry was left, then calls back to its owner. DbProviderInfo
 * pairs a provider with a display name and a recommended flag. ToolTipData reduces a data model or
 * view model description to assembly, namespace and name strings.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core.Design.Wizards.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace DevExpress.Design.Mvvm.Wizards.UI {
    public sealed class DbProviderInfo {
        /// <summary>
        /// When no display name is passed, it is looked up from the provider.
        /// </summary>
        public DbProviderInfo(bool isRecommended, EF6Provider provider, string displayName = null) {
            IsRecommended = isRecommended;
            Provider = provider;
            ProviderDisplayName = displayName ?? DbContextLocator.ProviderDisplayName(Provider);
        }
        public bool IsRecommended { get; set; }
        public EF6Provider Provider { get; set; }
        public string ProviderDisplayName { get; set; }
    }
    public sealed class DbContextViewModel : BindableBase {
        readonly Action onProviderChanged;
        readonly IDesignMessageDialog dialog;
        public DbContextViewModel(ContextInfo contextInfo, Action onProviderChanged, IDesignMessageDialog dialog) {
            this.dialog = dialog;
            this.onProviderChanged = onProviderChanged;
            ContextInfo = contextInfo;
            var type = contextInfo.Type;
            // EF5 contexts get no provider choices, so SelectedProvider stays null.
            if(contextInfo.Version == DbContextVersion.EF5) {
                Providers = new DbProviderInfo[0];
            }
            else if(contextInfo.Version == DbContextVersion.EF_Core) {
                // The single EF Core entry is not flagged as recommended, so nothing is
                // preselected and SelectedProvider starts as null.
                Providers = new[] {new DbProviderInfo(false, EF6Provider.SqlServer, "Default Entity Framework Core Provider")};
            }
            else {
                // One entry per provider found for the context. An entry is recommended when its
                // type equals the context's recommended provider, so at most entries of that one
                // type carry the flag.
                Providers = contextInfo.Providers.Select(x => new DbProviderInfo(x.ProviderType == contextInfo.RecommendedProvider, x.ProviderType)).ToArray();
            }
            // onProviderChanged is stored before this line because a non-null pick changes the
            // value from null and runs the change callback with oldValue null. A null pick leaves
            // the value unchanged and triggers nothing.
            SelectedProvider = Providers.FirstOrDefault(x => x.IsRecommended);
        }

        public IEnumerable<DbProviderInfo> Providers { get; private set; }
        public DbProviderInfo SelectedProvider {
            get { return GetProperty(() => SelectedProvider); }
            set { SetProperty(() => SelectedProvider, value, OnSelectedProviderChanged); }
        }

        /// <summary>
        /// The warning appears only when the previous value was a recommended entry. The owner's
        /// callback runs on every change, after the dialog call returns.
        /// </summary>
        private void OnSelectedProviderChanged(DbProviderInfo oldValue) {
            if(oldValue != null && oldValue.IsRecommended)
                dialog.Show(null, "You have changed a provider that has been selected based on the EDMX. This might lead to errors.", MessageBoxButton.OK);
            onProviderChanged();
        }

        public string Name { get { return ContextInfo.Type.Name; } }
        public string AssemblyName { get { return ContextInfo.Type.Assembly.GetName().Name; } }
        public string Namespace { get { return ContextInfo.Type.Namespace; } }
        public ContextInfo ContextInfo { get; private set; }
    }
    /// <summary>
    /// Create returns null for any object that is neither a data model info nor a view model info.
    /// For a data model it reports the context type of its container.
    /// </summary>
    public class ToolTipData {
        public static ToolTipData Create(object data) {
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.DataModel.DataModelInfo dataModel = data as DevExpress.Xpf.Core.Design.Wizards.Mvvm.DataModel.DataModelInfo;
            if(dataModel != null) {
                var type = dataModel.DbContainer.Info.Type;
                var result = new ToolTipData();
                result.Init(type.Assembly.GetName().Name, type.Namespace, type.Name);
                return result;
            }
            IViewModelInfo viewModel = data as IViewModelInfo;
            if(viewModel != null) {
                var result = new ToolTipData();
                result.Init(viewModel.AssemblyName, viewModel.Namespace, viewModel.Name);
                return result;
            }
            return null;
        }
        void Init(string assembly, string @namespace, string name) {
            Assembly = assembly;
            Namespace = @namespace;
            Name = name;
        }
        public string Assembly { get; private set; }
        public string Name { get; private set; }
        public string Namespace { get; private set; }
    }
}
