namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel {
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class UnitOfWorkTemplate : DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel.UnitOfWorkTemplateBase, IT4Template {
        public virtual string TransformText() {
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.T4TemplateInfo templateInfo = this.GetTemplateInfo();
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData entityModelData = templateInfo.Properties["EntityModelData"] as DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData;
            DevExpress.Design.Mvvm.TemplateGenerationContext context = ((DevExpress.Design.Mvvm.TemplateGenerationContext)(templateInfo.Properties["TemplateGenerationContext"]));
            System.Collections.Generic.IEnumerable<string> namespaces = System.Linq.Enumerable.Concat(((System.Collections.Generic.IEnumerable<string>)(new string[] {
                        "System",
                        "System.Linq",
                        "System.Collections.Generic",
                        "DevExpress.Mvvm.DataModel"})), context.UsingManager.GetAllEntitiesAndContextNamespaces());
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeUsingList(namespaces)));
            this.Write("\r\n\r\nnamespace ");
            this.Write(ToStringHelper.ToStringWithCulture(this.GetNamespace()));
            this.Write(" {\r\n");
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeAliases(namespaces)));
            this.Write("\r\n    /// <summary>\r\n    /// I");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("UnitOfWork extends the IUnitOfWork interface with repositories representing s" +
                    "pecific entities.\r\n    /// </summary>\r\n    public interface I");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("UnitOfWork : IUnitOfWork {\r\n");

        foreach(DevExpress.Xpf.Native.OrmMeta.IEntityType entity in entityModelData.DataModel.GetEntityTypes()) {
            bool isReadonly = entity.MustBeReadonly();

            this.Write("        \r\n        /// <summary>\r\n        /// The ");
            this.Write(ToStringHelper.ToStringWithCulture(entity.ClrType.Name));
            this.Write(" entities repository.\r\n        /// </summary>\r\n\t\tI");
            
    if (isReadonly) {

            this.Write("ReadOnly");
            
    }

            this.Write("Repository<");
            this.Write(ToStringHelper.ToStringWithCulture(entity.ClrType.Name));
            
    if (!isReadonly) {

            this.Write(", ");
            this.Write(ToStringHelper.ToStringWithCulture(entity.GetPrimaryKeyType()));
            
    }

            this.Write("> ");
            this.Write(ToStringHelper.ToStringWithCulture(entity.DbSetName));
            this.Write(" { get; }\r\n");

        }

            this.Write("    }\r\n}\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
