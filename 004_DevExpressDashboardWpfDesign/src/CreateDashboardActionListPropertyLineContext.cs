/*
 * Builds the smart-tag menu that sets a dashboard control's DashboardSource property at design
 * time. CreateMenuItems makes two action entries and two group headers. UpdateMenuItems fills the
 * headers' submenus from the project's Dashboard-derived types and from files chosen earlier
 * through DashboardFileChooser. Each submenu entry keeps its source in Tag, and SetDashboard
 * writes that value into DashboardSource, as LoadFromXml does for a newly chosen file. Nothing is
 * written when the model item has no DashboardSource property.
 */
namespace DevExpress.DashboardWpf.Design {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DevExpress.Design.SmartTags;
    using DevExpress.Xpf.Core.Design;
    using Microsoft.Win32;
    using DevExpress.Design;
    using DevExpress.DashboardWpf;
    using DevExpress.DashboardCommon;
    using DevExpress.Utils.Design;
    using EnvDTE;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

    partial class CreateDashboardActionListPropertyLineContext : ActionListPropertyLineContext {
        /// <summary>
        /// Every write in this class targets this property, and each write first checks that the
        /// property exists.
        /// </summary>
        const string DashboardSourceProperty = "DashboardSource";

        public CreateDashboardActionListPropertyLineContext(FrameworkElementSmartTagPropertiesViewModel context)
            : base(context) {
        }

        protected IEnumerable<MenuItemInfo> CreateMenuItems() {
            ObservableCollection<MenuItemInfo> menuItems = new ObservableCollection<MenuItemInfo>();
            MenuItemInfo newDashboard = CreateMenuItem("Create new Dashboard", new DevExpress.Mvvm.DelegateCommand<MenuItemInfo>(CreateDashboard));
            newDashboard.ImageSource = ImageUriHelper.GetImageUri(ImageUriHelper.NewDashboard);
            menuItems.Add(newDashboard);
            MenuItemInfo loadFromXml = CreateMenuItem("Load from Xml...", new DevExpress.Mvvm.DelegateCommand<MenuItemInfo>(LoadFromXml));
            loadFromXml.ImageSource = ImageUriHelper.GetImageUri(ImageUriHelper.LoadDashboard);
            menuItems.Add(loadFromXml);
            // Group headers carry no command. UpdateMenuItems finds them by these exact captions,
            // so a caption changed here must also be changed there.
            MenuItemInfo dashboardNames = CreateMenuItem("Project Dashboards", null);            
            menuItems.Add(dashboardNames);
            MenuItemInfo xmlFiles = CreateMenuItem("Project Xml files", null);
            menuItems.Add(xmlFiles);
            return menuItems;
        }

        protected override void InitializeItems() {
            Items = CreateMenuItems();
            SelectedItem = null;
        }
        protected override void OnSelectedItemExecute(MenuItemInfo param) {
        }

        /// <summary>
        /// Runs each time the menu opens. A group is hidden when it has nothing to list, and in
        /// that case its existing SubItems are left unchanged.
        /// </summary>
        internal void UpdateMenuItems() {
            MenuItemInfo dashboardNames = Items.FirstOrDefault(x => x.Caption.Equals("Project Dashboards"));
            if(dashboardNames != null) {
                // Takes every type from the designer's type discovery service, maps each to its
                // runtime type and keeps those assignable to Dashboard. The query is deferred, so
                // each Any and the foreach run it again.
                IEnumerable<Type> types = ((IDXTypeDiscoveryService)Context.ModelItem.Context.Services.GetService(typeof(IDXTypeDiscoveryService))).GetTypes(x => true, x => true, true).Select(x => x.GetRuntimeType()).
                    Where(x => typeof(Dashboard).IsAssignableFrom(x));
                dashboardNames.IsVisible = types.Any();
                if (types.Any()) {
                    dashboardNames.SubItems = new ObservableCollection<MenuItemInfo>();
                    foreach (var type in types) {
                        var dashboardItem = CreateMenuItem(type.Name, new DevExpress.Mvvm.DelegateCommand<MenuItemInfo>(SetDashboard));
                        dashboardItem.Tag = type;
                        dashboardNames.SubItems.Add(dashboardItem);
                    }
                }
            }
            MenuItemInfo xmlFiles = Items.FirstOrDefault(x => x.Caption.Equals("Project Xml files"));
            if(xmlFiles != null) {
                // Copies the file paths chosen so far in this process, in the order they were
                // first picked.
                var list = DashboardFileChooser.Recent.ToList();
                xmlFiles.IsVisible = list.Any();
                if(list.Any()) {
                    xmlFiles.SubItems = new ObservableCollection<MenuItemInfo>();
                    foreach (var fileName in list) {
                        var fileItem = CreateMenuItem(fileName, new DevExpress.Mvvm.DelegateCommand<MenuItemInfo>(SetDashboard));
                        fileItem.Tag = fileName;
                        xmlFiles.SubItems.Add(fileItem);
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes the current project's default namespace: a namespace MyApp and the name
        /// Dashboard1 give MyApp.Dashboard1.
        /// </summary>
        static string GetFullTypeName(string typeName) {
            string currentProjectName = ProjectHelper.GetDefaultNamespace(DTEHelper.GetCurrentProject());
            StringBuilder typeNameBuilder = new StringBuilder();
            typeNameBuilder.Append(currentProjectName);
            typeNameBuilder.Append(".");
            typeNameBuilder.Append(typeName);
            string targetTypeName = typeNameBuilder.ToString();
            return targetTypeName;
        }

        /// <summary>
        /// Opens the item in the view named by the GUID and activates its window. A null item or a
        /// null window does nothing.
        /// </summary>
        void ActivateDesigner(ProjectItem projectItem) {
            if (projectItem != null) {
                EnvDTE.Window dashboardWindow = projectItem.Open("{7651A702-06E5-11D1-8EBD-00A0C90F26EA}");
                if (dashboardWindow != null)
                    dashboardWindow.Activate();
            }
        }

        MenuItemInfo CreateMenuItem(string caption, ICommand command = null) {
            return new MenuItemInfo() { Caption = caption, Command = command };
        }

        void LoadFromXml(MenuItemInfo obj) {
            string fileName = DashboardFileChooser.Choose();
            // A cancelled dialog returns null, and nothing is written in that case.
            if(fileName != null && Context.ModelItem.Properties.Find(DashboardSourceProperty) != null) {
                Context.ModelItem.SetValue(DashboardSourceProperty, fileName, true);
            }
        }
        void SetDashboard(MenuItemInfo param) {
            if(Context.ModelItem.Properties.Find(DashboardSourceProperty) == null)
                return;
            Type type = param.Tag as Type;
            string fileName = param.Tag as string;
            // Tag holds either a Type or a path string, so only one of the two casts succeeds. The
            // object cast lets ?? join the two types, storing the Type when there is one and the
            // path otherwise.
            Context.ModelItem.SetValue(DashboardSourceProperty, (object)type ?? fileName, true);
        }
    }
}
