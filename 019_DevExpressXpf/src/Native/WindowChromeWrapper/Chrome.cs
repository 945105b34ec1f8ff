/*
 * Reaches the WPF WindowChrome type through reflection instead of a compile-time reference. The
 * parameterless constructor loads PresentationFramework by name and creates a WindowChrome
 * instance. The properties read and write that instance by name, and SetWindowChrome finds and
 * invokes the matching static setter. Equality and hashing defer to the wrapped object, and == and
 * != use the wrapped type's own operators when it defines them.
 */
using DevExpress.Mvvm.Native;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace DevExpress.Xpf.Native.WindowChromeWrapper {
    static class Wrapper {
        /// <summary>
        /// Any requested type other than this wrapper gets the object back unchanged.
        /// </summary>
        public static object Wrap(Type type, object obj) {
            if (type == typeof(WindowChromeRuntimeWrapper))
                return WindowChromeRuntimeWrapper.Wrap(obj);
            return obj;
        }
    }
    class WindowChromeRuntimeWrapper : IWrapper {
        protected Type __type;
        public Object Object { get; protected set; }
        /// <summary>
        /// A nested wrapper is unwrapped first, so Object holds the underlying instance rather than
        /// another wrapper.
        /// </summary>
        protected WindowChromeRuntimeWrapper(Object obj, Token token) {
            var wrapper = obj as IWrapper;
            if (wrapper != null)
                obj = wrapper.Object;
            this.Object = obj;
            this.__type = obj.GetType();
        }
        /// <summary>
        /// Matches on the simple type name only, across implemented interfaces and the whole
        /// base-class chain, so a type named WindowChrome in any namespace passes.
        /// </summary>
        public static bool IsCompatible(Type type) {
            foreach (var i in type.GetInterfaces()) 
                if (i.Name == "WindowChrome") return true;
            while (type != null) {
                if (type.Name == "WindowChrome") return true;
                type = type.BaseType;
            }
            return false;
        }
        public static WindowChromeRuntimeWrapper Wrap(object obj) {
            // A null input yields null rather than a wrapper around nothing.
            return obj != null ? new WindowChromeRuntimeWrapper(obj, null) : null;
        }
        /// <summary>
        /// The argument is unwrapped, so a wrapper equals another wrapper of the same instance and
        /// also that raw instance itself.
        /// </summary>
        public override bool Equals(object obj) {
            IWrapper objWrapper = obj as IWrapper;
            if(objWrapper != null)
                obj = objWrapper.Object;
            return Object != null ? Object.Equals(obj) : base.Equals(obj);
        }
        public override int GetHashCode() {
            return Object != null ? Object.GetHashCode() : base.GetHashCode();
        }
        /// <summary>
        /// Looks for op_Equality on the left side's runtime type and passes it the raw objects.
        /// Without it, the result comes from null checks and reference identity. For example, two
        /// wrappers over one chrome instance are equal, and two over distinct instances are not.
        /// </summary>
        public static bool operator ==(WindowChromeRuntimeWrapper left, WindowChromeRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Equality", BindingFlags.Static | BindingFlags.Public);
            if(method == null)
                return (object)left == null ? (object)right == null : ((object)right == null ? (object)left == null : object.ReferenceEquals(left.Object, right.Object));
            return (bool)method.Invoke(null, new object[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
        }
        public static bool operator !=(WindowChromeRuntimeWrapper left, WindowChromeRuntimeWrapper right) {
            var method = (object)left == null ? null : left.Object.GetType().GetMethod("op_Inequality", BindingFlags.Static | BindingFlags.Public);
            if(method == null)
                return (object)left == null ? (object)right != null : ((object)right == null ? (object)left != null : !object.ReferenceEquals(left.Object, right.Object));
            return (bool)method.Invoke(null, new object[] { (object)left == null ? null : left.Object, (object)right == null ? null : right.Object });
        }
        /// <summary>
        /// If the type lookup returns null, Activator.CreateInstance throws. The window
        /// constructor's empty catch absorbs that exception.
        /// </summary>
        public WindowChromeRuntimeWrapper() {
            var assembly = RuntimeTypesHelper.LoadAssembly("PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
            this.__type = assembly.GetType("System.Windows.Shell.WindowChrome");
            this.Object = Activator.CreateInstance(this.__type);
        }
        public NonClientFrameEdgesRuntimeWrapper NonClientFrameEdges {
            // The property is resolved by name on the wrapped type on every get and every set.
            get { return RuntimeTypesHelper.UnwrapInvocationException(() => (NonClientFrameEdgesRuntimeWrapper)RuntimeTypesHelper.GetProperty(this.__type, "NonClientFrameEdges").GetValue(this.Object, null)); }
            set { RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => RuntimeTypesHelper.GetProperty(this.__type, "NonClientFrameEdges").SetValue(this.Object, value, null)); }
        }
        public Thickness ResizeBorderThickness {
            get { return RuntimeTypesHelper.UnwrapInvocationException(() => (Thickness)RuntimeTypesHelper.GetProperty(this.__type, "ResizeBorderThickness").GetValue(this.Object, null)); }
            set { RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => RuntimeTypesHelper.GetProperty(this.__type, "ResizeBorderThickness").SetValue(this.Object, value, null)); }
        }
        public static void SetWindowChrome(Window window, WindowChromeRuntimeWrapper chrome) {
            var assembly = RuntimeTypesHelper.LoadAssembly("PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
            var type = assembly.GetType("System.Windows.Shell.WindowChrome");
            // Among the SetWindowChrome overloads, picks the first whose parameter type names are
            // exactly Window then WindowChrome, and passes it raw objects, unwrapping the window
            // if it is a wrapper. First throws if no overload matches.
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() => RuntimeTypesHelper.GetMethods(type, "SetWindowChrome", false)
                .Select(m => new { m = m, parameters = new[] { "Window", "WindowChrome" } })
                .Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters))
                .Select(a => a.m)
                .First()
                .Invoke(null, 
                    new[] {
                        window is IWrapper ? ((IWrapper)window).Object : window,
                        ((IWrapper)chrome).Object
                    }));
        }
        /// <summary>
        /// Serves only as a parameter type for the protected constructor, and Wrap passes null for
        /// it.
        /// </summary>
        protected class Token {
        }
    }
}
