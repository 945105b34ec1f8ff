/*
 * Gives the designer an object space that never touches a database. CreateCollection answers every
 * request with a TypeListWrapper, a list that holds no items but carries a list type built from
 * the requested element type. A grid bound to such a collection can take its columns from that
 * type while showing no rows. The state checks return fixed answers, and the other data-access
 * members throw NotImplementedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Design.BusinessObjectEditorUI {
    /// <summary>
    /// An empty, fixed-size, read-only list whose only content is its list type. Mutating members
    /// do nothing, lookups report absence (IndexOf -1, Contains false, indexer null) and
    /// enumeration yields nothing, which agrees with Count 0.
    /// </summary>
    public class TypeListWrapper : DevExpress.Data.IListWrapper {
        private Type listType;
        /// <summary>
        /// Builds List&lt;elementType&gt; with MakeGenericType and keeps it inside a
        /// GenericTypeWrapper; for elementType Customer the wrapped type is List&lt;Customer&gt;.
        /// MakeGenericType throws if elementType cannot be a generic argument.
        /// </summary>
        public TypeListWrapper(Type elementType){
            listType = new ExpressApp.Design.DynamicTypesManager.GenericTypeWrapper(typeof(List<>).MakeGenericType(elementType));
        }
        /// <summary>
        /// The IListWrapper member through which binding code reads the list's type instead of its
        /// items; it returns the wrapper built in the constructor.
        /// </summary>
        public Type WrappedListType {
          get { return listType; }
        }
        #region IList Members

        /// <summary>
        /// Returns -1 to report that nothing was added, so the list stays empty.
        /// </summary>
        public int Add(object value) {
            return -1;
        }

        public void Clear() {
        }

        public bool Contains(object value) {
            return false;
        }

        public int IndexOf(object value) {
            return -1;
        }

        public void Insert(int index, object value) {
        }

        public bool IsFixedSize {
            get { return true; }
        }

        public bool IsReadOnly {
            get { return true; }
        }

        public void Remove(object value) {
        }

        public void RemoveAt(int index) {
        }

        public object this[int index] {
            get {
                return null;
            }
            set {
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index) {
        }

        public int Count {
            get { return 0; }
        }

        public bool IsSynchronized {
            get { return false; }
        }

        public object SyncRoot {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Contains only yield break, so each call returns a fresh enumerator that ends at once.
        /// </summary>
        public IEnumerator GetEnumerator() {
            yield break;
        }

        #endregion
    }
    /// <summary>
    /// The base receives a null entity store, so instances of this class neither read nor write
    /// persisted objects.
    /// </summary>
    public class DesignObjectSpace : BaseObjectSpace { 
        public DesignObjectSpace(ITypesInfo typesInfo) : base(typesInfo, (IEntityStore)null) {
        }
        /// <summary>
        /// Ignores criteria and sortProperties and returns a new empty TypeListWrapper for
        /// objectType on each call.
        /// </summary>
        public override IList CreateCollection(Type objectType, CriteriaOperator criteria, IList<SortProperty> sortProperties) {
            return new TypeListWrapper(objectType);
        }
        public override bool CanApplyCriteria(Type collectionType) {
            return true;
        }
        public override bool CanApplyFilter(object collection) {
            return true;
        }
        public override bool CanInstantiate(Type type) {
            return true;
        }
        public override bool Contains(object obj) {
            return true;
        }
        public override object CreateServerCollection(Type objectType, CriteriaOperator criteria) {
            throw new NotImplementedException();
        }
        public override string Database {
            get { throw new NotImplementedException(); }
        }
        public override IList<SortProperty> GetCollectionSorting(object collection) {
            throw new NotImplementedException();
        }
        public override CriteriaOperator GetCriteria(object collection) {
            throw new NotImplementedException();
        }
        public override CriteriaOperator GetFilter(object collection) {
            throw new NotImplementedException();
        }
        public override string GetKeyPropertyName(Type type) {
            throw new NotImplementedException();
        }
        public override Type GetKeyPropertyType(Type type) {
            throw new NotImplementedException();
        }
        public override int GetObjectsCount(Type objectType, CriteriaOperator criteria) {
            throw new NotImplementedException();
        }
        public override ICollection GetObjectsToDelete(bool includeParent) {
            throw new NotImplementedException();
        }
        public override ICollection GetObjectsToSave(bool includeParent) {
            throw new NotImplementedException();
        }
        public override int GetTopReturnedObjectsCount(object collection) {
            throw new NotImplementedException();
        }
        public override bool IsCollectionLoaded(object collection) {
            return true;
        }
        public override bool IsDeletedObject(object obj) {
            return true;
        }
        public override bool IsDeletionDeferredType(Type type) {
            return true;
        }
        public override bool IsDisposedObject(object obj) {
            return true;
        }
        public override bool IsNewObject(object obj) {
            return true;
        }
        public override bool IsObjectDeletionOnRemoveEnabled(object collection) {
            return true;
        }
        public override bool IsObjectToDelete(object obj) {
            return true;
        }
        public override bool IsObjectToSave(object obj) {
            return true;
        }
        public override IList ModifiedObjects {
            get { throw new NotImplementedException(); }
        }
        public override object ReloadObject(object obj) {
            throw new NotImplementedException();
        }
    }
}
