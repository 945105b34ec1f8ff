/*
 * Maps data-source field names onto appointment properties for the web scheduler. Each mapping
 * property is overridden only to add design-time attributes, and its getter and setter pass
 * straight through to the base class. Percent-complete support is turned off and hidden. "Id" is
 * added to the required mapping names. Token lookups come from ASPxAppointmentMappingsTokenInfos,
 * which leaves out the percent-complete entry. A private-field list is exposed through
 * IPrivateFieldOwner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
namespace DevExpress.Web.ASPxScheduler {
    #region ASPxAppointmentMappingInfo
    /// <summary>
    /// The editor type is named by an assembly-qualified string rather than a typeof, so this
    /// assembly needs no compile-time reference to the design assembly.
    /// </summary>
    [Editor("DevExpress.Web.ASPxScheduler.Design.ASPxAppointmentMappingInfoTypeEditor,DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
    public class ASPxAppointmentMappingInfo : AppointmentMappingInfo, IPrivateFieldOwner {
        /// <summary>
        /// Always returns false, whatever PercentComplete holds. The attributes keep it out of the
        /// property grid, designer serialization and IntelliSense.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal  override bool UsePercentComplete {
            get { return false; }
        }
        /// <summary>
        /// Storage stays in the base class. DefaultValue("") means the designer treats an empty
        /// mapping as the default and does not persist it. NotifyParentProperty(true) makes an edit
        /// here refresh the owning property in the grid.
        /// </summary>
        [LocalizableAttribute(false), DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoAppointmentId"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable]
        public override string AppointmentId { get { return base.AppointmentId; } set { base.AppointmentId = value; } }
        /// <summary>
        /// Uses the same attribute set and pass-through pattern as AppointmentId. The attributes
        /// are listed in a different order, which has no effect in C#.
        /// </summary>
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoAllDay"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string AllDay { get { return base.AllDay; } set { base.AllDay = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoStatus"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Status { get { return base.Status; } set { base.Status = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoLabel"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), LocalizableAttribute(false), NotifyParentProperty(true), AutoFormatDisable]
        public override string Label { get { return base.Label; } set { base.Label = value; } }
        [LocalizableAttribute(false),  DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoDescription"), 
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable]
        public override string Description { get { return base.Description; } set { base.Description = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoEnd"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string End { get { return base.End; } set { base.End = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoLocation"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), LocalizableAttribute(false), AutoFormatDisable]
        public override string Location { get { return base.Location; } set { base.Location = value; } }
        /// <summary>
        /// RecurrenceInfo and ReminderInfo map to a single field each, like the plain value
        /// mappings around them.
        /// </summary>
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoRecurrenceInfo"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string RecurrenceInfo { get { return base.RecurrenceInfo; } set { base.RecurrenceInfo = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoReminderInfo"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string ReminderInfo { get { return base.ReminderInfo; } set { base.ReminderInfo = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoResourceId"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string ResourceId { get { return base.ResourceId; } set { base.ResourceId = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoStart"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Start { get { return base.Start; } set { base.Start = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoSubject"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Subject { get { return base.Subject; } set { base.Subject = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxAppointmentMappingInfoType"),
         DefaultValue(""), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerAppointmentDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Type { get { return base.Type; } set { base.Type = value; } }
        /// <summary>
        /// Still overridden so the base value can be read and written. It is hidden from the grid
        /// and from serialization, matching UsePercentComplete returning false.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override string PercentComplete { get { return base.PercentComplete; } set { base.PercentComplete = value; } }
        /// <summary>
        /// Starts empty, and nothing in this class adds to it. Each read returns the same instance,
        /// so changes made by callers persist.
        /// </summary>
        List<string> privateFields = new List<string>(); 
        /// <summary>
        /// This is an explicit interface implementation, so callers must cast to IPrivateFieldOwner
        /// to reach the list.
        /// </summary>
        List<string> IPrivateFieldOwner.PrivateFields { get { return privateFields; } }
        /// <summary>
        /// Copies the base names into a new list and then appends "Id". For example, base names
        /// {"Start", "End"} come back as {"Start", "End", "Id"}. Duplicates are not checked: if the
        /// base list already has "Id", it appears twice.
        /// </summary>
        public override string[] GetRequiredMappingNames() {
            List<string> list = new List<string>();
            list.AddRange(base.GetRequiredMappingNames());
            list.Add("Id");
            return list.ToArray();
        }
        /// <summary>
        /// Creates a new token-info set on every call; nothing is cached between calls.
        /// </summary>
        protected internal override MappingsTokenInfos GetMappingsTokenInfos() {
            return new ASPxAppointmentMappingsTokenInfos();
        }
    }
    #endregion
}
