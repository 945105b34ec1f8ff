namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel {
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class UnitOfWorkDesignTimeTemplate : DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel.UnitOfWorkDesignTimeTemplateBase, IT4Template {
        public virtual string TransformText() {
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.T4TemplateInfo templateInfo = this.GetTemplateInfo();
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData entityModelData = templateInfo.Properties["EntityModelData"] as DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData;
            DevExpress.Design.Mvvm.TemplateGenerationContext context = ((DevExpress.Design.Mvvm.TemplateGenerationContext)(templateInfo.Properties["TemplateGenerationContext"]));
            System.Collections.Generic.IEnumerable<string> namespaces = System.Linq.Enumerable.Concat(((System.Collections.Generic.IEnumerable<string>)(new string[] {
                        "System",
                        "System.Linq",
                        "System.Collections.Generic",
                        "DevExpress.Mvvm.DataModel",
                        "DevExpress.Mvvm.DataModel.DesignTime"})), context.UsingManager.GetAllEntitiesAndContextNamespaces());
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeUsingList(namespaces)));
            this.Write("\r\n\r\nnamespace ");
            this.Write(ToStringHelper.ToStringWithCulture(this.GetNamespace()));
            this.Write(" {\r\n");
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeAliases(namespaces)));
            this.Write("\r\n    /// <summary>\r\n    /// A ");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("DesignTimeUnitOfWork instance that represents the design-time implementation of" +
                    " the I");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("UnitOfWork interface.\r\n    /// </summary>\r\n    public class ");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("DesignTimeUnitOfWork : DesignTimeUnitOfWork, I");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("UnitOfWork {\r\n\r\n        /// <summary>\r\n        /// Initializes a new instance of t" +
                    "he ");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("DesignTimeUnitOfWork class.\r\n        /// </summary>\r\n        public ");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("DesignTimeUnitOfWork() {\r\n        }\r\n");

    foreach (DevExpress.Xpf.Native.OrmMeta.IEntityType entity in entityModelData.DataModel.GetEntityTypes()) {
        string entityInstanceName = TemplatingUtils.FirstCharToLowerCase(entity.ShortName());
        bool isReadonly = entity.MustBeReadonly();

            this.Write("\r\n        I");
            
    if (isReadonly) {

            this.Write("ReadOnly");
            
    }

            this.Write("Repository<");
            this.Write(ToStringHelper.ToStringWithCulture(entity.ClrType.Name));
            
    if (!isReadonly) {

            this.Write(", ");
            this.Write(ToStringHelper.ToStringWithCulture(entity.GetPrimaryKeyType()));
            
    }

            this.Write("> I");
            this.Write(ToStringHelper.ToStringWithCulture(entityModelData.Name));
            this.Write("UnitOfWork.");
            this.Write(ToStringHelper.ToStringWithCulture(entity.DbSetName));
            this.Write(" {\r\n            get { return Get");
            
    if (isReadonly) {

            this.Write("ReadOnly");
            
    }

            this.Write("Repository");
            
    if (isReadonly) {

            this.Write("<");
            this.Write(ToStringHelper.ToStringWithCulture(entity.ClrType.Name));
            this.Write(">");
            
    }

            this.Write("(");
            
    if (!isReadonly) {

            this.Write(ToStringHelper.ToStringWithCulture(entity.GetPrimaryKeyConstructor()));
            
    }

            this.Write("); }\r\n        }\r\n");

    }

            this.Write("    }\r\n}\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
