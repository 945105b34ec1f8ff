namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Common {
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class EntitiesViewModelTemplate : EntitiesViewModelTemplateBase, IT4Template {
        
        public virtual string TransformText() {
            this.Write("using System;\r\nusing System.Linq;\r\nusing System.Linq.Expressions;\r\nusing Sys" +
                    "tem.ComponentModel;\r\nusing System.Collections;\r\nusing System.Collections.Gene" +
                    "ric;\r\nusing System.Collections.ObjectModel;\r\nusing System.Threading;\r\nusing " +
                    "System.Threading.Tasks;\r\nusing DevExpress.Mvvm;\r\nusing DevExpress.Mvvm.POCO;\r\n" +
                    "using DevExpress.Mvvm.DataAnnotations;\r\nusing DevExpress.Mvvm.ViewModel;\r\nusin" +
                    "g DevExpress.Mvvm.DataModel;\r\n\r\nnamespace ");
            this.Write(this.ToStringHelper.ToStringWithCulture(IT4TemplateExtensions.GetNamespace(this)));
            this.Write(" {\r\n    /// <summary>\r\n    /// The base class for POCO view models exposing a col" +
                    "lection of entities of the given type.\r\n    /// This is a partial class that provid" +
                    "es an extension point to add custom properties, commands and override methods with" +
                    "out modifying the auto-generated code.\r\n    /// </summary>\r\n    /// <typeparam name" +
                    "=\"TEntity\">A repository entity type.</typeparam>\r\n    /// <typeparam name=\"TProject" +
                    "ion\">A projection entity type.</typeparam>\r\n    /// <typeparam name=\"TUnitOfWork\">A" +
                    " unit of work type.</typeparam>\r\n    public abstract partial class EntitiesViewMod" +
                    "el<TEntity, TProjection, TUnitOfWork> :\r\n        EntitiesViewModelBase<TEntity, TP" +
                    "rojection, TUnitOfWork>\r\n        where TEntity : class\r\n        where TProjection" +
                    " : class\r\n        where TUnitOfWork : IUnitOfWork {\r\n\r\n        /// <summary>\r\n     " +
                    "   /// Initializes a new instance of the EntitiesViewModel class.\r\n        /// </s" +
                    "ummary>\r\n        /// <param name=\"unitOfWorkFactory\">A factory used to create a uni" +
                    "t of work instance.</param>\r\n        /// <param name=\"getRepositoryFunc\">A functio" +
                    "n that returns a repository representing entities of the given type.</param>\r\n    " +
                    "    /// <param name=\"projection\">A LINQ function used to customize a query for ent" +
                    "ities. The parameter, for example, can be used for sorting data and/or for project" +
                    "ing data to a custom type that does not match the repository entity type.</param>" +
                    "\r\n        protected EntitiesViewModel(\r\n            IUnitOfWorkFactory<TUnitOfWork>" +
                    " unitOfWorkFactory,\r\n            Func<TUnitOfWork, IReadOnlyRepository<TEntity>>" +
                    " getRepositoryFunc,\r\n            Func<IRepositoryQuery<TEntity>, IQueryable<TProje" +
                    "ction>> projection,\r\n            UnitOfWorkPolicy unitOfWorkPolicy)\r\n            " +
                    ": base(unitOfWorkFactory, getRepositoryFunc, projection, unitOfWorkPolicy) {\r\n    " +
                    "    }\r\n    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
    }
}
