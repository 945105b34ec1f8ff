/*
 * Deprecated subclass of EFObjectSpaceProvider that adds no behaviour: each of its four
 * constructors passes its arguments to the matching base constructor. Every constructor is hidden
 * from code completion and property browsers and marked obsolete, with the message naming the base
 * constructor to use instead. The two-argument constructors fill in the type information that the
 * others take explicitly.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;
namespace DevExpress.ExpressApp.EF {
    public class EFObjectSpaceProviderCF : EFObjectSpaceProvider {
        /// <summary>
        /// Forwards all four arguments to the base unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the 'EFObjectSpaceProvider.EFObjectSpaceProvider(Type contextType, ITypesInfo typesInfo, EFTypeInfoSource efTypeInfoSource, String connectionString)' constructor instead.")]
        [Browsable(false)]
        public EFObjectSpaceProviderCF(Type contextType, ITypesInfo typesInfo, EFTypeInfoSource efTypeInfoSource, string connectionString)
            : base(contextType, typesInfo, efTypeInfoSource, connectionString) {
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the 'EFObjectSpaceProvider.EFObjectSpaceProvider(Type contextType, ITypesInfo typesInfo, EFTypeInfoSource efTypeInfoSource, DbConnection connection)' constructor instead.")]
        [Browsable(false)]
        public EFObjectSpaceProviderCF(Type contextType, ITypesInfo typesInfo, EFTypeInfoSource efTypeInfoSource, DbConnection connection)
            : base(contextType, typesInfo, efTypeInfoSource, connection) {
        }
        /// <summary>
        /// Supplies the shared XafTypesInfo.Instance as type information and null as the EF type
        /// info source, then passes the connection string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the 'EFObjectSpaceProvider.EFObjectSpaceProvider(Type contextType, String connectionString)' constructor instead.")]
        [Browsable(false)]
        public EFObjectSpaceProviderCF(Type contextType, string connectionString)
            : base(contextType, XafTypesInfo.Instance, null, connectionString) {
        }
        /// <summary>
        /// Uses the same defaults as the connection-string overload, but passes an existing
        /// DbConnection instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the 'EFObjectSpaceProvider.EFObjectSpaceProvider(Type contextType, DbConnection connection)' constructor instead.")]
        [Browsable(false)]
        public EFObjectSpaceProviderCF(Type contextType, DbConnection connection)
            : base(contextType, XafTypesInfo.Instance, null, connection) {
        }
    }
}
