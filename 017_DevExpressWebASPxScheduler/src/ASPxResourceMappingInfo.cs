/*
 * Maps data-source field names onto resource properties for the web scheduler. The base Id mapping
 * is exposed under the name ResourceId. Id and ParentId are hidden, and parent-id use is switched
 * off. CreateMapping sends the "ResourceId" name to ASPxResourceIdMapping, whose Name is fixed to
 * that same literal. Token lookups come from ASPxResourceMappingsTokenInfos. A private-field list
 * is exposed through IPrivateFieldOwner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Localization;
namespace DevExpress.Web.ASPxScheduler {
    #region ASPxResourceMappingInfo
    [Editor("DevExpress.Web.ASPxScheduler.Design.ASPxResourceMappingInfoTypeEditor,DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
    public class ASPxResourceMappingInfo : ResourceMappingInfo, IPrivateFieldOwner {
        /// <summary>
        /// Returns false unconditionally. ParentId is hidden further down to match.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override bool UseParentId { get { return false; } }
        /// <summary>
        /// CreateMapping compares names against this "ResourceId" key. ASPxResourceIdMapping.Name
        /// and the token dictionary key use the same literal, so all three must change together.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override string SRId { get { return "ResourceId"; } }
        /// <summary>
        /// Alias with no storage of its own: it reads and writes Id. Setting ResourceId to "RoomID"
        /// makes Id return "RoomID".
        /// </summary>
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxResourceMappingInfoResourceId"), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerResourceDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"),
         DefaultValue(""), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public virtual string ResourceId { get { return Id; } set { Id = value; } }
        /// <summary>
        /// Hidden from the grid and from serialization, so the designer shows and persists this
        /// value only through the visible ResourceId property.
        /// </summary>
        [LocalizableAttribute(false), TypeConverter("DevExpress.XtraScheduler.Design.ResourceColumnNameConverter,DevExpress.XtraScheduler.v17.2.Core"),
        DefaultValue(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), NotifyParentProperty(true), AutoFormatDisable]
        public override string Id { get { return base.Id; } set { base.Id = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxResourceMappingInfoCaption"), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerResourceDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"),
         DefaultValue(""), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Caption { get { return base.Caption; } set { base.Caption = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxResourceMappingInfoColor"), TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerResourceDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"),
         DefaultValue(""), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Color { get { return base.Color; } set { base.Color = value; } }
        [DevExpressWebASPxSchedulerLocalizedDescription("ASPxResourceMappingInfoImage"),
       TypeConverter("DevExpress.Web.ASPxScheduler.Design.ASPxSchedulerResourceDataSourceViewSchemaConverter, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"),
         DefaultValue(""), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string Image { get { return base.Image; } set { base.Image = value; } }
        /// <summary>
        /// Hidden in the same way as Id, because parent ids are not used here.
        /// </summary>
        [TypeConverter("DevExpress.XtraScheduler.Design.ResourceColumnNameConverter,DevExpress.XtraScheduler.v17.2.Core"),
        DefaultValue(""), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), NotifyParentProperty(true), AutoFormatDisable, LocalizableAttribute(false)]
        public override string ParentId { get { return base.ParentId; } set { base.ParentId = value; } }
        /// <summary>
        /// Starts empty, and nothing in this class adds to it. It is reached only through
        /// IPrivateFieldOwner.
        /// </summary>
        List<string> privateFields = new List<string>(); 
        List<string> IPrivateFieldOwner.PrivateFields { get { return privateFields; } }
        /// <summary>
        /// Returns a new ASPxResourceIdMapping on every call.
        /// </summary>
        protected internal override ResourceIdMapping GetResourceIdMapping() {
            return new ASPxResourceIdMapping();
        }
        protected internal override MappingsTokenInfos GetMappingsTokenInfos() {
            return new ASPxResourceMappingsTokenInfos();
        }
        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "resourceid" does not match and goes to
        /// the base CreateMapping.
        /// </summary>
        protected internal override MappingBase CreateMapping(string mappingName) {
            if (mappingName == this.SRId)
                return GetResourceIdMapping();
            else
                return base.CreateMapping(mappingName);
        }
    }
    #endregion 
}
namespace DevExpress.Web.ASPxScheduler.Internal { 
    #region ASPxResourceIdMapping
    public class ASPxResourceIdMapping : ResourceIdMapping { 
        /// <summary>
        /// The getter always returns "ResourceId", and the setter ignores anything assigned, so the
        /// mapping name cannot be changed.
        /// </summary>
        public override string Name { 
            get { return "ResourceId"; } 
            set { } 
        } 
    } 
    #endregion
}
