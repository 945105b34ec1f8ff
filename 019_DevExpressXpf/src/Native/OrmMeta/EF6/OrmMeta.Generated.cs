/*
 * Wraps objects whose runtime types are matched only by simple type names such as ObjectContext,
 * MetadataWorkspace, ItemCollection and EntityContainer, and reaches their members through
 * reflection. Each wrapper keeps the unwrapped target in Object and its runtime type in __type;
 * properties and methods look members up on __type by name at call time and pass each result
 * through the matching Wrap factory, so results come back as further wrappers. A caller can start
 * at ObjectContextRuntimeWrapper.MetadataWorkspace, get item collections, items or an entity
 * container for a data space, and go on to entity sets. Equality and hashing defer to the wrapped
 * target, so two wrappers of one target compare equal.
 */
namespace DevExpress.Xpf.Native.OrmMeta.EF6 {
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

/// <summary>
/// Exposes the name, entity sets and a by-name set lookup of a wrapped container object, each read
/// from the target by reflection on every access, with nothing cached.
/// </summary>
class EntityContainerRuntimeWrapper : IWrapper {
    /// <summary>
    /// Runtime type of the wrapped target, captured once in the constructor and used for every
    /// property and method lookup.
    /// </summary>
    protected Type __type;
    public object Object { get; protected set; }
    /// <summary>
    /// The token parameter is not read; Wrap passes null. A wrapper passed in is unwrapped first,
    /// so wrappers never nest. A null obj makes obj.GetType() throw, which is why Wrap screens null
    /// before calling here.
    /// </summary>
    protected EntityContainerRuntimeWrapper(object obj, Token token) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        Object = obj;
        __type = obj.GetType();
    }
    public static bool IsCompatible(Type type) {
        // Matches by simple name only, so a type named EntityContainer in any namespace counts,
        // and so does any type implementing an interface of that name.
        foreach(var i in type.GetInterfaces()) if(i.Name == "EntityContainer") return true;
        // Walks the base chain, so a class derived from one named EntityContainer is also
        // compatible; the loop stops when BaseType becomes null at the root.
        for(; type != null; type = type.BaseType) if(type.Name == "EntityContainer") return true;
        return false;
    }
    /// <summary>
    /// Returns null for null input instead of a wrapper, so callers that chain wrapped results must
    /// check for null.
    /// </summary>
    public static EntityContainerRuntimeWrapper Wrap(object obj) { return obj == null ? null : new EntityContainerRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        // Example: a wrapper A around target x gives true for A.Equals(x) and for A.Equals(B) when
        // B also wraps x, because B is unwrapped to x before x.Equals(x) runs.
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    /// <summary>
    /// Hashes the target so it stays consistent with Equals, letting wrappers of one target share a
    /// dictionary or set slot.
    /// </summary>
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    /// <summary>
    /// Looks up a public static op_Equality on the target's runtime type and, if found, invokes it
    /// with both unwrapped targets. Without one, two null wrappers are equal, exactly one null is
    /// unequal, and otherwise targets are compared by reference, not with Equals. The lookup reads
    /// left.Object first, so left must not be null.
    /// </summary>
    public static bool operator ==(EntityContainerRuntimeWrapper left, EntityContainerRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// Mirrors == with op_Inequality. Without that operator, wrappers around two different
    /// instances return true here even when their targets are Equals-equal, unlike the Equals
    /// override.
    /// </summary>
    public static bool operator != (EntityContainerRuntimeWrapper left, EntityContainerRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// Both the getter and the setter find the Name property on __type on each call and run through
    /// RuntimeTypesHelper's exception-unwrapping helpers.
    /// </summary>
    public String Name { get { return RuntimeTypesHelper.UnwrapInvocationException(() => (String)RuntimeTypesHelper.GetProperty(__type, "Name").GetValue(Object, null)); } set{ RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => { RuntimeTypesHelper.GetProperty(__type, "Name").SetValue(Object, value, null); }); }}
    /// <summary>
    /// The collection returned by the target is wrapped so that its elements surface as
    /// EntitySetBaseRuntimeWrapper values.
    /// </summary>
    public ReadOnlyMetadataCollectionRuntimeWrapper<EntitySetBaseRuntimeWrapper> BaseEntitySets { get { return RuntimeTypesHelper.UnwrapInvocationException(() => ReadOnlyMetadataCollectionRuntimeWrapper<EntitySetBaseRuntimeWrapper>.Wrap(RuntimeTypesHelper.GetProperty(__type, "BaseEntitySets").GetValue(Object, null))); }}
    public ReadOnlyMetadataCollectionRuntimeWrapper<EntitySetRuntimeWrapper> EntitySets { get { return RuntimeTypesHelper.UnwrapInvocationException(() => ReadOnlyMetadataCollectionRuntimeWrapper<EntitySetRuntimeWrapper>.Wrap(RuntimeTypesHelper.GetProperty(__type, "EntitySets").GetValue(Object, null))); }}
    /// <summary>
    /// From the methods named GetEntitySetByName, picks the first whose parameter type simple names
    /// are exactly String then Boolean, so other overloads are skipped; with no match, First throws
    /// InvalidOperationException inside the helper call. Arguments are unwrapped if they are
    /// wrappers, the call runs on the target, and the result, even null, goes through
    /// EntitySetRuntimeWrapper.Wrap.
    /// </summary>
    public EntitySetRuntimeWrapper GetEntitySetByName(String name, bool ignoreCase) { return RuntimeTypesHelper.UnwrapInvocationException(() => EntitySetRuntimeWrapper.Wrap(RuntimeTypesHelper.GetMethods(__type, "GetEntitySetByName", false).Select(m => new { m, parameters = new[] { "String", "Boolean" } }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(Object, new[] { name is IWrapper ? ((IWrapper)(object)name).Object : name, ignoreCase is IWrapper ? ((IWrapper)(object)ignoreCase).Object : ignoreCase }))); }
    /// <summary>
    /// Constructor token type; being protected and nested, only this class and its subclasses can
    /// name it.
    /// </summary>
    protected class Token { public Token() { } }
}
/// <summary>
/// Wraps items compatible by the name GlobalItem. Object, __type and construction come from
/// MetadataItemRuntimeWrapper, and equality is redefined here for this type.
/// </summary>
class GlobalItemRuntimeWrapper : MetadataItemRuntimeWrapper, IWrapper {
    protected GlobalItemRuntimeWrapper(object obj, MetadataItemRuntimeWrapper.Token token) : base(obj, token) { }
    /// <summary>
    /// Hides the base IsCompatible with the same interface-then-base-chain name test, using
    /// GlobalItem as the name.
    /// </summary>
    public new static bool IsCompatible(Type type) {
        foreach(var i in type.GetInterfaces()) if(i.Name == "GlobalItem") return true;
        for(; type != null; type = type.BaseType) if(type.Name == "GlobalItem") return true;
        return false;
    }
    /// <summary>
    /// Hides the base Wrap so the result is typed as GlobalItemRuntimeWrapper; null stays null.
    /// </summary>
    public new static GlobalItemRuntimeWrapper Wrap(object obj) { return obj == null ? null : new GlobalItemRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    /// <summary>
    /// Same operator logic as the other wrappers: use op_Equality from the target type when
    /// present, else the null checks and reference comparison.
    /// </summary>
    public static bool operator ==(GlobalItemRuntimeWrapper left, GlobalItemRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    public static bool operator != (GlobalItemRuntimeWrapper left, GlobalItemRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
}
/// <summary>
/// Wraps a collection object and enumerates it as GlobalItemRuntimeWrapper values, with no other
/// members.
/// </summary>
class ItemCollectionRuntimeWrapper : IWrapper, IEnumerable<GlobalItemRuntimeWrapper> {
    protected Type __type;
    public object Object { get; protected set; }
    protected ItemCollectionRuntimeWrapper(object obj, ItemCollectionRuntimeWrapper.Token token) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        Object = obj;
        __type = obj.GetType();
    }
    /// <summary>
    /// Matches only the simple name ItemCollection, so ObjectItemCollection is compatible only if
    /// it derives from a type with that name or implements an interface with that name.
    /// </summary>
    public static bool IsCompatible(Type type) {
        foreach(var i in type.GetInterfaces()) if(i.Name == "ItemCollection") return true;
        for(; type != null; type = type.BaseType) if(type.Name == "ItemCollection") return true;
        return false;
    }
    public static ItemCollectionRuntimeWrapper Wrap(object obj) { return obj == null ? null : new ItemCollectionRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    public static bool operator ==(ItemCollectionRuntimeWrapper left, ItemCollectionRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    public static bool operator != (ItemCollectionRuntimeWrapper left, ItemCollectionRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// Casts the target to the non-generic IEnumerable, so a target that does not implement it
    /// throws InvalidCastException here; a new enumerator is made on each call.
    /// </summary>
    public IEnumerator<GlobalItemRuntimeWrapper> GetEnumerator() { return new E(((IEnumerable)Object).GetEnumerator()); }
    System.Collections.IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    protected class Token { public Token() { } }
    /// <summary>
    /// Adapts the target's enumerator lazily: elements are wrapped only when Current is read, never
    /// copied up front.
    /// </summary>
    class E : IEnumerator<GlobalItemRuntimeWrapper> {
        IEnumerator e;
        public E(IEnumerator e) { this.e = e; }
        /// <summary>
        /// Creates a new wrapper on every read, so two reads of Current give distinct wrappers that
        /// are equal under Equals but not identical references.
        /// </summary>
        public GlobalItemRuntimeWrapper Current { get { return GlobalItemRuntimeWrapper.Wrap(e.Current); } }
        object IEnumerator.Current { get { return Current; } }
        /// <summary>
        /// Does nothing, so the inner enumerator is not disposed when a foreach ends.
        /// </summary>
        public void Dispose() { }
        public bool MoveNext() { return e.MoveNext(); }
        public void Reset() { e.Reset(); }
    }
}
/// <summary>
/// Same enumeration wrapper as ItemCollectionRuntimeWrapper, with an added reflective GetClrType
/// call.
/// </summary>
class ObjectItemCollectionRuntimeWrapper : IWrapper, IEnumerable<GlobalItemRuntimeWrapper> {
    protected Type __type;
    public object Object { get; protected set; }
    protected ObjectItemCollectionRuntimeWrapper(object obj, ObjectItemCollectionRuntimeWrapper.Token token) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        Object = obj;
        __type = obj.GetType();
    }
    public static bool IsCompatible(Type type) {
        foreach(var i in type.GetInterfaces()) if(i.Name == "ObjectItemCollection") return true;
        for(; type != null; type = type.BaseType) if(type.Name == "ObjectItemCollection") return true;
        return false;
    }
    public static ObjectItemCollectionRuntimeWrapper Wrap(object obj) { return obj == null ? null : new ObjectItemCollectionRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    public static bool operator ==(ObjectItemCollectionRuntimeWrapper left, ObjectItemCollectionRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    public static bool operator != (ObjectItemCollectionRuntimeWrapper left, ObjectItemCollectionRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// Picks the GetClrType overload whose only parameter type is named StructuralType and passes
    /// the wrapped type's target. The argument is cast to IWrapper and unwrapped directly, so
    /// objectSpaceType must not be null. The result is returned as a plain Type, not wrapped.
    /// </summary>
    public Type GetClrType(StructuralTypeRuntimeWrapper objectSpaceType) { return RuntimeTypesHelper.UnwrapInvocationException(() => (Type)RuntimeTypesHelper.GetMethods(__type, "GetClrType", false).Select(m => new { m, parameters = new[] { "StructuralType" } }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(Object, new[] { ((IWrapper)objectSpaceType).Object })); }
    /// <summary>
    /// Each element is surfaced as a GlobalItemRuntimeWrapper, whatever subtype the collection
    /// holds.
    /// </summary>
    public IEnumerator<GlobalItemRuntimeWrapper> GetEnumerator() { return new E(((IEnumerable)Object).GetEnumerator()); }
    System.Collections.IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    protected class Token { public Token() { } }
    class E : IEnumerator<GlobalItemRuntimeWrapper> {
        IEnumerator e;
        public E(IEnumerator e) { this.e = e; }
        public GlobalItemRuntimeWrapper Current { get { return GlobalItemRuntimeWrapper.Wrap(e.Current); } }
        object IEnumerator.Current { get { return Current; } }
        public void Dispose() { }
        public bool MoveNext() { return e.MoveNext(); }
        public void Reset() { e.Reset(); }
    }
}
/// <summary>
/// Wraps a workspace object and exposes lookups of item collections, items and entity containers
/// keyed by a data space.
/// </summary>
class MetadataWorkspaceRuntimeWrapper : IWrapper {
    protected Type __type;
    public object Object { get; protected set; }
    protected MetadataWorkspaceRuntimeWrapper(object obj, MetadataWorkspaceRuntimeWrapper.Token token) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        Object = obj;
        __type = obj.GetType();
    }
    public static bool IsCompatible(Type type) {
        foreach(var i in type.GetInterfaces()) if(i.Name == "MetadataWorkspace") return true;
        for(; type != null; type = type.BaseType) if(type.Name == "MetadataWorkspace") return true;
        return false;
    }
    public static MetadataWorkspaceRuntimeWrapper Wrap(object obj) { return obj == null ? null : new MetadataWorkspaceRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    public static bool operator ==(MetadataWorkspaceRuntimeWrapper left, MetadataWorkspaceRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    public static bool operator != (MetadataWorkspaceRuntimeWrapper left, MetadataWorkspaceRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// The overload is chosen by the single parameter type name DataSpace; the data space is
    /// converted to its Int32 value and boxed before Invoke, and the returned collection is
    /// wrapped.
    /// </summary>
    public ItemCollectionRuntimeWrapper GetItemCollection(DataSpaceRuntimeWrapper dataSpace) { return RuntimeTypesHelper.UnwrapInvocationException(() => ItemCollectionRuntimeWrapper.Wrap(RuntimeTypesHelper.GetMethods(__type, "GetItemCollection", false).Select(m => new { m, parameters = new[] { "DataSpace" } }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(Object, new[] { (object)(Int32)dataSpace }))); }
    /// <summary>
    /// Same overload selection as GetItemCollection; the returned collection is wrapped so that its
    /// items come back as GlobalItemRuntimeWrapper values.
    /// </summary>
    public ReadOnlyCollectionRuntimeWrapper<GlobalItemRuntimeWrapper> GetItems(DataSpaceRuntimeWrapper dataSpace) { return RuntimeTypesHelper.UnwrapInvocationException(() => ReadOnlyCollectionRuntimeWrapper<GlobalItemRuntimeWrapper>.Wrap(RuntimeTypesHelper.GetMethods(__type, "GetItems", false).Select(m => new { m, parameters = new[] { "DataSpace" } }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(Object, new[] { (object)(Int32)dataSpace }))); }
    /// <summary>
    /// Requires parameters named String then DataSpace in that order. The name is passed as given
    /// and the data space as its boxed Int32 value; a null result stays null through Wrap.
    /// </summary>
    public EntityContainerRuntimeWrapper GetEntityContainer(String name, DataSpaceRuntimeWrapper dataSpace) { return RuntimeTypesHelper.UnwrapInvocationException(() => EntityContainerRuntimeWrapper.Wrap(RuntimeTypesHelper.GetMethods(__type, "GetEntityContainer", false).Select(m => new { m, parameters = new[] { "String", "DataSpace" } }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(Object, new[] { name is IWrapper ? ((IWrapper)(object)name).Object : name, (object)(Int32)dataSpace }))); }
    protected class Token { public Token() { } }
}
/// <summary>
/// Wraps the context object and exposes only its MetadataWorkspace property, the entry point into
/// the other wrappers.
/// </summary>
class ObjectContextRuntimeWrapper : IWrapper {
    protected Type __type;
    public object Object { get; protected set; }
    protected ObjectContextRuntimeWrapper(object obj, ObjectContextRuntimeWrapper.Token token) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        Object = obj;
        __type = obj.GetType();
    }
    public static bool IsCompatible(Type type) {
        foreach(var i in type.GetInterfaces()) if(i.Name == "ObjectContext") return true;
        for(; type != null; type = type.BaseType) if(type.Name == "ObjectContext") return true;
        return false;
    }
    public static ObjectContextRuntimeWrapper Wrap(object obj) { return obj == null ? null : new ObjectContextRuntimeWrapper(obj, null); }
    public override bool Equals(object obj) {
        IWrapper wrapper = obj as IWrapper;
        if(wrapper != null) obj = wrapper.Object;
        return Object != null ? Object.Equals(obj) : base.Equals(obj);
    }
    public override int GetHashCode() {
        return Object != null ? Object.GetHashCode() : base.GetHashCode();
    }
    public static bool operator ==(ObjectContextRuntimeWrapper left, ObjectContextRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? (object)right == null : (object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    public static bool operator != (ObjectContextRuntimeWrapper left, ObjectContextRuntimeWrapper right) { var method = left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Public | BindingFlags.Static); return method == null ? (object)left == null ? !((object)right == null) : (object)right == null ? !((object)left == null) : !object.ReferenceEquals(left.Object, right.Object) : (bool)method.Invoke(null, new[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });}
    /// <summary>
    /// Reads the property on every access and wraps a new MetadataWorkspaceRuntimeWrapper each
    /// time; those wrappers are equal under Equals when the target returns the same workspace.
    /// </summary>
    public MetadataWorkspaceRuntimeWrapper MetadataWorkspace { get { return RuntimeTypesHelper.UnwrapInvocationException(() => MetadataWorkspaceRuntimeWrapper.Wrap(RuntimeTypesHelper.GetProperty(__type, "MetadataWorkspace").GetValue(Object, null))); }}
    /// <summary>
    /// As in the other wrappers, the token is part of the constructor signature only and carries no
    /// data.
    /// </summary>
    protected class Token { public Token() { } }
}
}
