// Stand-in for Teigha.Runtime of the Teigha .NET SDK (ODA), which can't be had here.
// A wrapper's "unmanaged object" is a GCHandle to the wrapper itself, so that the
// CAD host stand-in can hand the same object back from a native pointer.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Teigha.Runtime
{
    public class DisposableWrapper : IDisposable
    {
        IntPtr m_unmanaged;

        protected DisposableWrapper()
        {
            m_unmanaged = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        public IntPtr UnmanagedObject { get { return m_unmanaged; } }

        public bool IsDisposed { get { return m_unmanaged == IntPtr.Zero; } }

        /// <summary>The wrapper whose unmanaged object is the pointer, or null.</summary>
        public static DisposableWrapper FromPointer(IntPtr unmanagedPointer)
        {
            return unmanagedPointer == IntPtr.Zero ? null : GCHandle.FromIntPtr(unmanagedPointer).Target as DisposableWrapper;
        }

        public void Dispose()
        {
            if (m_unmanaged != IntPtr.Zero)
                GCHandle.FromIntPtr(m_unmanaged).Free();
            m_unmanaged = IntPtr.Zero;
        }
    }

    public class RXObject : DisposableWrapper
    {
        public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            return FromPointer(unmanagedPointer) as RXObject;
        }

        /// <summary>The runtime class of a wrapper type; null for a type that is not an RXObject.</summary>
        public static RXClass GetClass(Type type)
        {
            return typeof(RXObject).IsAssignableFrom(type) ? RXClass.Of(type) : null;
        }

        public RXClass GetRXClass()
        {
            return RXClass.Of(GetType());
        }
    }

    public class RXClass : RXObject
    {
        static readonly Dictionary<Type, RXClass> s_classes = new Dictionary<Type, RXClass>();
        readonly Type m_type;

        RXClass(Type type) { m_type = type; }

        internal static RXClass Of(Type type)
        {
            lock (s_classes)
            {
                RXClass rxClass;
                if (!s_classes.TryGetValue(type, out rxClass))
                    s_classes[type] = rxClass = new RXClass(type);
                return rxClass;
            }
        }

        public string Name { get { return m_type.Name; } }

        public RXClass MyParent { get { return m_type.BaseType == null || m_type == typeof(RXObject) ? null : Of(m_type.BaseType); } }

        public bool IsDerivedFrom(RXClass other)
        {
            return other != null && other.m_type.IsAssignableFrom(m_type);
        }
    }
}
