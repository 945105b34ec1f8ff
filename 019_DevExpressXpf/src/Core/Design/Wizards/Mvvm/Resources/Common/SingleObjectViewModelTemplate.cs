namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Common {
    using System;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class SingleObjectViewModelTemplate : DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Common.SingleObjectViewModelTemplateBase, IT4Template {
        public virtual string TransformText() {
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.T4TemplateInfo templateInfo = this.GetTemplateInfo();
            DevExpress.Design.Mvvm.TemplateGenerationContext context = templateInfo.Properties["TemplateGenerationContext"] as DevExpress.Design.Mvvm.TemplateGenerationContext;
            if ((context != null)) {
                DevExpress.Design.Mvvm.DbProviderType platformType = context.PlatformType;
            }
            this.Write("\r\nusing System;\r\nusing System.ComponentModel;\r\nusing System.ComponentModel.DataAnnota" +
                    "tions;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing System.Li" +
                    "nq.Expressions;\r\nusing DevExpress.Mvvm;\r\nusing DevExpress.Mvvm.POCO;\r\nusing DevExp" +
                    "ress.Mvvm.DataAnnotations;\r\nusing DevExpress.Mvvm.ViewModel;\r\nusing DevExpress.M" +
                    "vvm.DataModel;\r\n\r\nnamespace ");
            this.Write(ToStringHelper.ToStringWithCulture(this.GetNamespace()));
            this.Write(" {\r\n    /// <summary>\r\n    /// The base class for POCO view models exposing a sin" +
                    "gle entity of a given type and CRUD operations against this entity.\r\n    /// This" +
                    " is a partial class that provides the extension point to add custom properties, " +
                    "commands and override methods without modifying the auto-generated code.\r\n    /" +
                    "// </summary>\r\n    /// <typeparam name=\"TEntity\">An entity type.</typeparam>\r\n  " +
                    "  /// <typeparam name=\"TPrimaryKey\">A primary key value type.</typeparam>\r\n    /// " +
                    "<typeparam name=\"TUnitOfWork\">A unit of work type.</typeparam>\r\n    public abstr" +
                    "act partial class SingleObjectViewModel<TEntity, TPrimaryKey, TUnitOfWork> : Sing" +
                    "leObjectViewModelBase<TEntity, TPrimaryKey, TUnitOfWork>\r\n        where TEntity" +
                    " : class\r\n        where TUnitOfWork : IUnitOfWork {\r\n\r\n        /// <summary>\r\n" +
                    "        /// Initializes a new instance of the SingleObjectViewModel class.\r\n       " +
                    " /// </summary>\r\n        /// <param name=\"unitOfWorkFactory\">A factory used to cre" +
                    "ate the unit of work instance.</param>\r\n        /// <param name=\"getRepositoryFunc" +
                    "\">A function that returns the repository representing entities of a given type.<" +
                    "/param>\r\n        /// <param name=\"getEntityDisplayNameFunc\">An optional parameter t" +
                    "hat provides a function to obtain the display text for a given entity. If ommited," +
                    " the primary key value is used as a display text.</param>\r\n        protected Sing" +
                    "leObjectViewModel(IUnitOfWorkFactory<TUnitOfWork> unitOfWorkFactory, Func<TUnitOfW" +
                    "ork, IRepository<TEntity, TPrimaryKey>> getRepositoryFunc, Func<TEntity, object> " +
                    "getEntityDisplayNameFunc = null)\r\n            : base(unitOfWorkFactory, getReposi" +
                    "toryFunc, getEntityDisplayNameFunc) {\r\n        }\r\n    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
    }
}
