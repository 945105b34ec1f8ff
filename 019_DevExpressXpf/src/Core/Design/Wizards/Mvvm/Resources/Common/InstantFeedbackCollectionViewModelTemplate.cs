namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Common {
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class InstantFeedbackCollectionViewModelTemplate : InstantFeedbackCollectionViewModelTemplateBase, IT4Template {
        
        public virtual string TransformText() {
            this.Write("using System;\r\nusing System.ComponentModel;\r\nusing System.ComponentModel.D" +
                    "ataAnnotations;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing S" +
                    "ystem.Linq.Expressions;\r\nusing DevExpress.Mvvm;\r\nusing DevExpress.Mvvm.POCO;\r\nu" +
                    "sing DevExpress.Mvvm.DataAnnotations;\r\nusing System.Collections.ObjectModel;\r\nus" +
                    "ing DevExpress.Data.Linq;\r\nusing System.Collections;\r\nusing DevExpress.Mvvm.View" +
                    "Model;\r\nusing DevExpress.Mvvm.DataModel;\r\n\r\nnamespace ");
            this.Write(this.ToStringHelper.ToStringWithCulture(IT4TemplateExtensions.GetNamespace(this)));
            this.Write(" {\r\n    public partial class InstantFeedbackCollectionViewModel<TEntity, TPrimar" +
                    "yKey, TUnitOfWork> : InstantFeedbackCollectionViewModelBase<TEntity, TEntity, TPri" +
                    "maryKey, TUnitOfWork>\r\n        where TEntity : class, new()\r\n        where TUnitOfW" +
                    "ork : IUnitOfWork {\r\n\r\n        public static InstantFeedbackCollectionViewModel<TE" +
                    "ntity, TPrimaryKey, TUnitOfWork> CreateInstantFeedbackCollectionViewModel(\r\n       " +
                    "     IUnitOfWorkFactory<TUnitOfWork> unitOfWorkFactory,\r\n            Func<TUnitOfWo" +
                    "rk, IRepository<TEntity, TPrimaryKey>> getRepositoryFunc,\r\n            Func<IReposi" +
                    "toryQuery<TEntity>, IQueryable<TEntity>> projection = null,\r\n            Func<bool> c" +
                    "anCreateNewEntity = null) {\r\n            return ViewModelSource.Create(() => new In" +
                    "stantFeedbackCollectionViewModel<TEntity, TPrimaryKey, TUnitOfWork>(unitOfWorkFacto" +
                    "ry, getRepositoryFunc, projection, canCreateNewEntity));\r\n        }\r\n\r\n        protec" +
                    "ted InstantFeedbackCollectionViewModel(\r\n            IUnitOfWorkFactory<TUnitOfWork" +
                    "> unitOfWorkFactory,\r\n            Func<TUnitOfWork, IRepository<TEntity, TPrimaryKey>>" +
                    " getRepositoryFunc,\r\n            Func<IRepositoryQuery<TEntity>, IQueryable<TEntity>>" +
                    " projection = null,\r\n            Func<bool> canCreateNewEntity = null)\r\n          " +
                    "  : base(unitOfWorkFactory, getRepositoryFunc, projection, canCreateNewEntity) {\r\n   " +
                    "     }\r\n    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
    }
}
