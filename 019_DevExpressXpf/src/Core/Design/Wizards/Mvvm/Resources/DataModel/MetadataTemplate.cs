namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel {
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class MetadataTemplate : DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.DataModel.MetadataTemplateBase, IT4Template {
        public virtual string TransformText() {
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.T4TemplateInfo templateInfo = this.GetTemplateInfo();
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData entityModelData = templateInfo.Properties["EntityModelData"] as DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.EntityModelData;
            DevExpress.Design.Mvvm.TemplateGenerationContext context = ((DevExpress.Design.Mvvm.TemplateGenerationContext)(templateInfo.Properties["TemplateGenerationContext"]));
            System.Collections.Generic.IEnumerable<string> namespaces = System.Linq.Enumerable.Concat(((System.Collections.Generic.IEnumerable<string>)(new string[] {
                        "DevExpress.Mvvm.DataAnnotations",
                        this.Properties.FullNamespace})), context.UsingManager.GetAllEntitiesAndContextNamespaces());
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeUsingList(namespaces)));
            this.Write("\r\n\r\nnamespace ");
            this.Write(ToStringHelper.ToStringWithCulture(this.GetNamespace()));
            this.Write(" {\r\n");
            this.Write(ToStringHelper.ToStringWithCulture(context.UsingManager.MakeAliases(namespaces)));
            this.Write("\r\n    public class ");
            this.Write(ToStringHelper.ToStringWithCulture(this.Properties.MetadataProviderName));
            this.Write(" {\r\n\t\t");

        foreach(LocalizationEntityInfo entityInfo in this.Properties.Localization) {

            this.Write("        public static void BuildMetadata(MetadataBuilder<");
            this.Write(ToStringHelper.ToStringWithCulture(entityInfo.EntityTypeName));
            this.Write("> builder) {\r\n\t\t\tbuilder.DisplayName(");
            this.Write(ToStringHelper.ToStringWithCulture(this.Properties.ClassName));
            this.Write(".");
            this.Write(ToStringHelper.ToStringWithCulture(entityInfo.Key));
            this.Write(");\r\n\t\t\t");

              foreach(LocalizationEntityInfo.PropertyInfo info in entityInfo.Properties) { 
			
            this.Write("\t\t\tbuilder.Property(x => x.");
            this.Write(ToStringHelper.ToStringWithCulture(info.Property.Name));
            this.Write(").DisplayName(");
            this.Write(ToStringHelper.ToStringWithCulture(this.Properties.ClassName));
            this.Write(".");
            this.Write(ToStringHelper.ToStringWithCulture(info.Key));
            this.Write(");\r\n\t\t\t");

            }
            this.Write("        }\r\n\t\t");

        }

            this.Write("    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
        public TemplatePropertiesLocalizationResources Properties {
            get {
                return propertiesManager.GetProperties<TemplatePropertiesLocalizationResources>(this);
            }
        }
        private TemplatePropertiesManager propertiesManager = new TemplatePropertiesManager();
    }
}
