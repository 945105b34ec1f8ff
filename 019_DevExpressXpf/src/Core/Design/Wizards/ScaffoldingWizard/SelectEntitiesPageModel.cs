/*
 * Describes the tables offered for scaffolding. TableInfo gives a name, a view flag and an
 * abstract existence check. EntityInfo fills these in from an entity type and delegates the
 * existence check to a function supplied by the caller.
 */
using DevExpress.Design.Mvvm.Wizards;
using DevExpress.Xpf.Native.OrmMeta;
using System;
using System.Windows;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public abstract class TableInfo {
        public string Name { get; set; }
        public bool IsView { get; set; }
        public abstract bool ItemExists(string path);
    }

    public class EntityInfo : TableInfo {
        /// <summary>
        /// The name comes from the entity's short name, and the view flag is copied from the entity
        /// type.
        /// </summary>
        public EntityInfo(IEntityType type, Func<string, bool> exists) { 
            Type = type;
            Name = type.ShortName();
            IsView = type.IsView;
            this.exists = exists;
        }
        public IEntityType Type { get; private set; }
        readonly Func<string, bool> exists;
        /// <summary>
        /// The meaning of the path is defined by whoever supplied the delegate.
        /// </summary>
        public override bool ItemExists(string path) {
            return exists(path);
        }
    }
}
