/*
 * Holds the support types for loading and unloading a module. These are exception classes for load
 * failures; a singleton stack of cleanup handlers that runs when the application domain unloads or
 * the process exits; assembly attributes that take a string and keep no state; and structs whose
 * declared byte size, not their fields, sets their layout. ModuleUninitializer is created by its
 * static constructor. Callers push handlers through AddHandler, and SingletonDomainUnload runs
 * them newest first under one shared lock. The structs expose no usable fields, so managed code
 * can only pass them around, for example by pointer, and cannot read their contents.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using vc.cppcli.attributes.j;
using vc.cppcli.attributes.k;
using vc.cppcli.attributes.n;
using vc.cppcli.attributes.o;
using e;


namespace e
{
    /// <summary>
    /// The protected constructor lets the serialization formatter rebuild an instance, with all
    /// state restored by the base class.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }


    /// <summary>
    /// Inside namespace e, the bare name Exception means this class, which is why the other types
    /// here spell out System.Exception.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }


    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Fixed message text for a failure raised while an earlier load failure is still being
        /// handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }


    /// <summary>
    /// Extends ModuleLoadException with a second exception: InnerException holds the primary
    /// failure and NestedException one raised afterwards. Both are kept in ToString and in the
    /// serialized form.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        private System.Exception nestedException;

        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Type nestedType = typeof(System.Exception);
            string name = "NestedException";
            // Reads back the value that GetObjectData stored under the key NestedException. The
            // name and type must match what was written, or GetValue throws.
            NestedException = (System.Exception)info.GetValue(name, nestedType);
            // Keeps this instance reachable up to this point; it has no effect on the restored
            // state.
            GC.KeepAlive(this);
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }

        /// <summary>
        /// Builds the text from the type, the message, the primary exception and the nested
        /// exception. A missing inner or nested exception leaves its section empty between its
        /// start and end markers.
        /// </summary>
        public override string ToString()
        {
            string innerText = string.Empty;
            if (InnerException != null)
            {
                innerText = InnerException.ToString();
            }
            string nestedText = string.Empty;
            if (NestedException != null)
            {
                nestedText = NestedException.ToString();
            }
            // Each null is replaced by an empty string, so string.Format always gets four non-null
            // arguments; args[0] prints as the runtime type's full name.
            object[] args = new object[4];
            args[0] = GetType();
            args[1] = Message ?? string.Empty;
            args[2] = innerText ?? string.Empty;
            args[3] = nestedText ?? string.Empty;
            string result = string.Format(formatString, args);
            GC.KeepAlive(this);
            return result;
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, then NestedException under the same key the
            // deserialization constructor reads.
            base.GetObjectData(info, context);
            Type nestedType = typeof(System.Exception);
            System.Exception nested = NestedException;
            info.AddValue("NestedException", nested, nestedType);
            GC.KeepAlive(this);
        }
    }


    /// <summary>
    /// Derives from the non-generic Stack, whose enumerator starts at the top. Handlers pushed
    /// later therefore run first, and cleanup runs in reverse order of registration.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Shared by AddHandler and SingletonDomainUnload, so adding handlers and running them
        /// never overlap across threads.
        /// </summary>
        private static object @lock;

        /// <summary>
        /// The only instance, created once by the static constructor; the private constructor keeps
        /// other code from making more.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken tells the finally block whether Enter really took the lock, so Exit is
                // called only when this thread holds it.
                Monitor.Enter(@lock, ref lockTaken);
                // Each handler is prepared when it is added, so calling it during unload does not
                // first have to get its code ready.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Order matters here. The lock must exist before the instance constructor subscribes
            // to the domain events, since an event raised after that calls SingletonDomainUnload,
            // which locks on it.
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One handler is attached to both DomainUnload and ProcessExit, so the registered
            // cleanup runs for whichever of these events is raised.
            EventHandler eventHandler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }

        /// <summary>
        /// PrePrepareMethod marks this method for preparation ahead of time, in line with the
        /// PrepareDelegate call made for each handler.
        /// </summary>
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                // The lock is held for the whole run, so AddHandler on another thread waits until
                // every handler has finished. If a handler calls AddHandler on this thread, the
                // lock is re-entered and the stack changes mid-enumeration, which makes MoveNext
                // throw.
                IEnumerator enumerator = GetEnumerator();
                try
                {
                    // Each handler receives the sender and arguments of the triggering event. An
                    // exception from one handler ends the loop and skips the handlers below it;
                    // the finally blocks still dispose the enumerator and release the lock.
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    // The enumerator is disposed only when it supports IDisposable, the same check
                    // foreach makes.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}

namespace vc.cppcli.attributes.j
{
    /// <summary>
    /// The constructor discards its argument, so the string exists only in the assembly's attribute
    /// metadata, not in any field. AllowMultiple lets one assembly carry many of these attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.n
{
    /// <summary>
    /// The same shape as the attribute in vc.cppcli.attributes.j; only the namespace differs, so
    /// each one is a distinct type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.i
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.g
{
    /// <summary>
    /// The first file imports all eight of these namespaces, so this attribute name is ambiguous
    /// there unless qualified with its namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.h
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.k
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.m
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

namespace vc.cppcli.attributes.o
{
    /// <summary>
    /// The last of the eight identical attribute declarations; like the others, it stores nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}

/// <summary>
/// NativeCppClass marks the struct as a native class type. The StructLayout Size gives it 148
/// bytes, while the single private int only gives it a member, so managed code cannot read its
/// contents.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 148)]
internal struct NativeBlob148
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeBlob20
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 164)]
internal struct NativeBlob164
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 188)]
internal struct NativeBlob188
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeBlob28
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeBlob36B
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeBlob12B
{
    private int data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeBlob12A
{
    private int data;
}
/// <summary>
/// UnsafeValueType marks the struct as holding a fixed buffer that could be overrun, which lets the
/// runtime guard it with overrun checks. The StructLayout Size sets it to 19 bytes.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 19)]
internal struct NativeBlob19
{
    private long data;
}
/// <summary>
/// The 16-byte structs from here on differ only in name. Each is a separate type, so a pointer to
/// one cannot be used as another without a cast.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16A
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16B
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16C
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16E
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16F
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16G
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16H
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16I
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16J
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16K
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeBlob16L
{
    private long data;
}
/// <summary>
/// The layout size is fixed per type, so each of the sizes from 31 to 51 bytes needs its own
/// struct.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 31)]
internal struct NativeBlob31
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 33)]
internal struct NativeBlob33
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 34)]
internal struct NativeBlob34
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 35)]
internal struct NativeBlob35
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeBlob36A
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 37)]
internal struct NativeBlob37
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 38)]
internal struct NativeBlob38
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 39)]
internal struct NativeBlob39
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeBlob40
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 41)]
internal struct NativeBlob41
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 42)]
internal struct NativeBlob42
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct NativeBlob44
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 45)]
internal struct NativeBlob45
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlob48A
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 51)]
internal struct NativeBlob51
{
    private long data;
}
/// <summary>
/// Unlike the other blobs, this one is public, so it can appear in public signatures outside the
/// assembly.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct NativeBlob16D
{
    private long data;
}
/// <summary>
/// The COpc structs carry the names of native classes but, like the blobs, expose only their byte
/// size, here 144 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 144)]
internal struct COpcBrowseElement
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct COpcCPContainer
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct COpcClassFactory
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 216)]
internal struct COpcComModule
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct COpcComObject
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct COpcCommon
{
    private long data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct COpcConnectionPoint
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct COpcContext
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct COpcCriticalSection
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 144)]
internal struct COpcDaBrowseElement
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct COpcDaBuffer
{
    private long data;
}
/// <summary>
/// At 576 bytes, this is the largest of these structs.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 576)]
internal struct COpcDaCache
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 168)]
internal struct COpcDaCacheItem
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct COpcDaEnumItem
{
    private long data;
}
/// <summary>
/// 448 bytes, the second-largest struct after COpcDaCache.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 448)]
internal struct COpcDaGroup
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 176)]
internal struct COpcDaGroupItem
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct COpcDaProperty
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 344)]
internal struct COpcDaServer
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct COpcDaTransaction
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct COpcDaUpdateThread
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct COpcDaWriteThread
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct COpcEnumCPs
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct COpcEnumString
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct COpcEnumUnknown
{
    private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct COpcFieldType
{
    private long data;
}
/// <summary>
/// Each 48-byte blob nests its own CVsBlock and CVsNode. The nesting keeps the repeated names
/// apart, so NativeBlob48B.CVsBlock and NativeBlob48C.CVsBlock are different types.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlob48B
{
    private long data;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=16)]
    internal struct CVsBlock
    {
        private long data;
    }

    /// <summary>
    /// A 24-byte nested type, reached only through its outer struct's name.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=24)]
    internal struct CVsNode
    {
        private long data;
    }
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlob48C
{
    private long data;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=16)]
    internal struct CVsBlock
    {
        private long data;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=24)]
    internal struct CVsNode
    {
        private long data;
    }
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlob48D
{
    private long data;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=16)]
    internal struct CVsBlock
    {
        private long data;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=24)]
    internal struct CVsNode
    {
        private long data;
    }
}
/// <summary>
/// The same layout as NativeBlob48B through NativeBlob48D, with its own separate nested types.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct NativeBlob48E
{
    private long data;

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=16)]
    internal struct CVsBlock
    {
        private long data;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size=24)]
    internal struct CVsNode
    {
        private long data;
    }
}
