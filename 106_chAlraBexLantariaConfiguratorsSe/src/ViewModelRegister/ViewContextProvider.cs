/*
 * Holds a fixed set of static ViewContext instances, each built once from a constant GUID when the
 * class is first used, so every caller that names a context gets the same shared instance. Nothing
 * here links one context to another, and each field is set independently of the others.
 */
using System;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister
{
    /// <summary>
    /// Defines provider for view context types that can be registered with a view model from configurator.
    /// </summary>
    public static class ViewContextProvider
    {
        /// <summary>
        /// Each context is identified by a fixed GUID, so a changed or duplicated GUID gives
        /// registrations a different or shared context.
        /// </summary>
        public static readonly ViewContext VerticalList = new ViewContext(new Guid("2A3B42A5-ACAC-42EF-A0F6-15B7E16F0B39"));
        /// <summary>
        /// The field name is only a label for the caller; renaming a field keeps its context, while
        /// editing its GUID changes which context the field stands for.
        /// </summary>
        public static readonly ViewContext LayoutView = new ViewContext(new Guid("25FDAC1A-7DC6-48F0-B445-0F880BB082B4"));
        public static readonly ViewContext GeneralBottomView = new ViewContext(new Guid("C833AB22-46CA-4A13-80FC-A2C1D55496EC"));
        public static readonly ViewContext DetailsView = new ViewContext(new Guid("34CFF8BF-34C1-4FF3-B6EA-6258146CBF8D"));
        public static readonly ViewContext AlarmsView = new ViewContext(new Guid("5363DE50-1435-4130-A80C-D3AB4D36239F"));
        public static readonly ViewContext DataEntitiesView = new ViewContext(new Guid("B3CD0CDE-E260-462B-AB38-10E6DEE63796"));
        public static readonly ViewContext GeneralView = new ViewContext(new Guid("4FAC57F7-D464-419F-A74F-A3BA07E63BDE"));
        public static readonly ViewContext SystemView = new ViewContext(new Guid("A5008C6A-2183-4127-A4B7-8CDED1DBE856"));
        /// <summary>
        /// Has its own GUID, distinct from SystemView's, so the two are separate contexts.
        /// </summary>
        public static readonly ViewContext SystemMainView = new ViewContext(new Guid("62956D14-DFDF-4AC9-B443-31F57AABB4F7"));
        public static readonly ViewContext JumperView = new ViewContext(new Guid("1BC32975-6F5E-40D8-A304-C2AD789BF6AD"));
        public static readonly ViewContext PropertiesView = new ViewContext(new Guid("267DC6AC-9B14-4D55-B7DB-228DE1C51E84"));
        public static readonly ViewContext SystemStatusView = new ViewContext(new Guid("4235E3B0-A83D-4E03-A1B8-FAE200DDE676"));
        public static readonly ViewContext DeviceSignatureView = new ViewContext(new Guid("CB18D399-DE17-49A1-94F8-D634962CCF2F"));
        /// <summary>
        /// Has its own GUID, distinct from LayoutView's, so it is a separate context despite the
        /// similar name.
        /// </summary>
        public static readonly ViewContext ReducedLayoutView = new ViewContext(new Guid("36DB5203-6743-4F23-9388-62B4EB1E1D42"));
        public static readonly ViewContext LiveView = new ViewContext(new Guid("96DECF9F-E503-4069-9105-4E6F13052803"));
        public static readonly ViewContext BusView = new ViewContext(new Guid("7D974806-F4A4-4C9A-87A1-F871BB9EA9F5"));
        public static readonly ViewContext LineView = new ViewContext(new Guid("F343C0BC-9350-43A2-8E5E-E9B925F68B85"));
        /// <summary>
        /// Static readonly, so these instances cannot be reassigned after the class is initialized.
        /// </summary>
        public static readonly ViewContext SystemConnectionView = new ViewContext(new Guid("C5C9A91F-682D-406D-A927-50CCF36999A1"));
    }
}
