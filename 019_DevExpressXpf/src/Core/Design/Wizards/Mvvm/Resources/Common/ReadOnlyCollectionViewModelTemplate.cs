namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Common {
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class ReadOnlyCollectionViewModelTemplate : ReadOnlyCollectionViewModelTemplateBase, IT4Template {
        
        public virtual string TransformText() {
            this.Write("using System;\r\nusing System.Linq;\r\nusing System.Linq.Expressions;\r\nusing S" +
                    "ystem.Collections;\r\nusing System.Collections.Generic;\r\nusing System.ComponentM" +
                    "odel;\r\nusing System.ComponentModel.DataAnnotations;\r\nusing DevExpress.Mvvm;\r\nu" +
                    "sing DevExpress.Mvvm.POCO;\r\nusing DevExpress.Mvvm.DataAnnotations;\r\nusing System" +
                    ".Collections.ObjectModel;\r\nusing System.Threading;\r\nusing System.Threading.Task" +
                    "s;\r\nusing DevExpress.Mvvm.ViewModel;\r\nusing DevExpress.Mvvm.DataModel;\r\n\r\nnamesp" +
                    "ace ");
            this.Write(this.ToStringHelper.ToStringWithCulture(IT4TemplateExtensions.GetNamespace(this)));
            this.Write(" {\r\n    /// <summary>\r\n    /// The base class for POCO view models exposi" +
                    "ng a read-only collection of entities of a given type.\r\n    /// This is a partial c" +
                    "lass that provides the extension point to add custom properties, commands and over" +
                    "ride methods without modifying the auto-generated code.\r\n    /// </summary>\r\n    //" +
                    "/ <typeparam name=\"TEntity\">An entity type.</typeparam>\r\n    /// <typeparam name=\"T" +
                    "UnitOfWork\">A unit of work type.</typeparam>\r\n    public partial class ReadOnlyColl" +
                    "ectionViewModel<TEntity, TUnitOfWork> : ReadOnlyCollectionViewModel<TEntity, TEnti" +
                    "ty, TUnitOfWork>\r\n        where TEntity : class\r\n        where TUnitOfWork : IUnitO" +
                    "fWork {\r\n\r\n        /// <summary>\r\n        /// Creates a new instance of ReadOnlyColl" +
                    "ectionViewModel as a POCO view model.\r\n        /// </summary>\r\n        /// <param na" +
                    "me=\"unitOfWorkFactory\">A factory used to create a unit of work instance.</param>\r\n" +
                    "        /// <param name=\"getRepositoryFunc\">A function that returns a repository re" +
                    "presenting entities of the given type.</param>\r\n        /// <param name=\"projection" +
                    "\">An optional parameter that provides a LINQ function used to customize a query for" +
                    " entities. The parameter, for example, can be used for sorting data.</param>\r\n      " +
                    "  public static ReadOnlyCollectionViewModel<TEntity, TUnitOfWork> CreateReadOnlyColl" +
                    "ectionViewModel(\r\n            IUnitOfWorkFactory<TUnitOfWork> unitOfWorkFactory,\r\n  " +
                    "          Func<TUnitOfWork, IReadOnlyRepository<TEntity>> getRepositoryFunc,\r\n      " +
                    "      Func<IRepositoryQuery<TEntity>, IQueryable<TEntity>> projection = null,\r\n      " +
                    "      UnitOfWorkPolicy unitOfWorkPolicy = UnitOfWorkPolicy.Individual) {\r\n          " +
                    "  return ViewModelSource.Create(() => new ReadOnlyCollectionViewModel<TEntity, TUnit" +
                    "OfWork>(unitOfWorkFactory, getRepositoryFunc, projection, unitOfWorkPolicy));\r\n     " +
                    "   }\r\n\r\n        /// <summary>\r\n        /// Initializes a new instance of the Rea" +
                    "dOnlyCollectionViewModel class.\r\n        /// This constructor is declared protected" +
                    " to avoid an undesired instantiation of the PeekCollectionViewModel type without the" +
                    " POCO proxy factory.\r\n        /// </summary>\r\n        /// <param name=\"unitOfWorkFac" +
                    "tory\">A factory used to create a unit of work instance.</param>\r\n        /// <param" +
                    " name=\"getRepositoryFunc\">A function that returns a repository representing entit" +
                    "ies of the given type.</param>\r\n        /// <param name=\"projection\">An optional p" +
                    "arameter that provides a LINQ function used to customize a query for entities. The " +
                    "parameter, for example, can be used for sorting data.</param>\r\n        protected Rea" +
                    "dOnlyCollectionViewModel(\r\n            IUnitOfWorkFactory<TUnitOfWork> unitOfWorkFacto" +
                    "ry,\r\n            Func<TUnitOfWork, IReadOnlyRepository<TEntity>> getRepositoryFunc,\r" +
                    "\n            Func<IRepositoryQuery<TEntity>, IQueryable<TEntity>> projection = null,\r" +
                    "\n            UnitOfWorkPolicy unitOfWorkPolicy = UnitOfWorkPolicy.Individual)\r\n       " +
                    "     : base(unitOfWorkFactory, getRepositoryFunc, projection, unitOfWorkPolicy) {\r\n " +
                    "       }\r\n    }\r\n\r\n    /// <summary>\r\n    /// The base class for POCO view models" +
                    " exposing a read-only collection of entities of a given type.\r\n    /// This is a part" +
                    "ial class that provides the extension point to add custom properties, commands and " +
                    "override methods without modifying the auto-generated code.\r\n    /// </summary>\r\n   " +
                    " /// <typeparam name=\"TEntity\">A repository entity type.</typeparam>\r\n    /// <typepa" +
                    "ram name=\"TProjection\">A projection entity type.</typeparam>\r\n    /// <typeparam name" +
                    "=\"TUnitOfWork\">A unit of work type.</typeparam>\r\n    public partial class ReadOnlyC" +
                    "ollectionViewModel<TEntity, TProjection, TUnitOfWork> : ReadOnlyCollectionViewMode" +
                    "lBase<TEntity, TProjection, TUnitOfWork>\r\n        where TEntity : class\r\n        wh" +
                    "ere TProjection : class\r\n        where TUnitOfWork : IUnitOfWork {\r\n\r\n        /// <" +
                    "summary>\r\n        /// Creates a new instance of ReadOnlyCollectionViewModel as a POC" +
                    "O view model.\r\n        /// </summary>\r\n        /// <param name=\"unitOfWorkFactory\">A" +
                    " factory used to create a unit of work instance.</param>\r\n        /// <param name=\"g" +
                    "etRepositoryFunc\">A function that returns the repository representing entities of a " +
                    "given type.</param>\r\n        /// <param name=\"projection\">A LINQ function used to cust" +
                    "omize a query for entities. The parameter, for example, can be used for sorting data" +
                    " and/or for projecting data to a custom type that does not match the repository ent" +
                    "ity type.</param>\r\n        public static ReadOnlyCollectionViewModel<TEntity, TProject" +
                    "ion, TUnitOfWork> CreateReadOnlyProjectionCollectionViewModel(\r\n            IUnitOfWo" +
                    "rkFactory<TUnitOfWork> unitOfWorkFactory,\r\n            Func<TUnitOfWork, IReadOnlyRep" +
                    "ository<TEntity>> getRepositoryFunc,\r\n            Func<IRepositoryQuery<TEntity>, IQu" +
                    "eryable<TProjection>> projection,\r\n            UnitOfWorkPolicy unitOfWorkPolicy = Un" +
                    "itOfWorkPolicy.Individual) {\r\n            return ViewModelSource.Create(() => new Re" +
                    "adOnlyCollectionViewModel<TEntity, TProjection, TUnitOfWork>(unitOfWorkFactory, getR" +
                    "epositoryFunc, projection, unitOfWorkPolicy));\r\n        }\r\n\r\n        /// <summary" +
                    ">\r\n        /// Initializes a new instance of the ReadOnlyCollectionViewModel class.\r\n  " +
                    "      /// This constructor is declared protected to avoid an undesired instantiation of" +
                    " the PeekCollectionViewModel type without the POCO proxy factory.\r\n        /// </summ" +
                    "ary>\r\n        /// <param name=\"unitOfWorkFactory\">A factory used to create a unit of w" +
                    "ork instance.</param>\r\n        /// <param name=\"getRepositoryFunc\">A function that" +
                    " returns the repository representing entities of a given type.</param>\r\n        /// <" +
                    "param name=\"projection\">A LINQ function used to customize a query for entities. The p" +
                    "arameter, for example, can be used for sorting data and/or for projecting data to a " +
                    "custom type that does not match the repository entity type.</param>\r\n        protect" +
                    "ed ReadOnlyCollectionViewModel(\r\n            IUnitOfWorkFactory<TUnitOfWork> unitOfWork" +
                    "Factory,\r\n            Func<TUnitOfWork, IReadOnlyRepository<TEntity>> getRepositoryFu" +
                    "nc,\r\n            Func<IRepositoryQuery<TEntity>, IQueryable<TProjection>> projection,\r" +
                    "\n            UnitOfWorkPolicy unitOfWorkPolicy = UnitOfWorkPolicy.Individual)\r\n       " +
                    "     : base(unitOfWorkFactory, getRepositoryFunc, projection, unitOfWorkPolicy) {\r\n " +
                    "       }\r\n    }\r\n}");
            return this.GenerationEnvironment.ToString();
        }
    }
}
