// Stand-in for the host CAD program's managed runtime API (Autodesk.AutoCAD.Runtime and the native
// Acad error codes). The host can't be had here; this gives the wrappers the base class, the
// wrapper attribute, the interop helpers and the error type that they use, and nothing more.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Managed wrapper over a native object; AutoDelete says whether the wrapper owns it.
    /// </summary>
    public abstract class DisposableWrapper
    {
        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            UnmanagedObject = unmanagedPointer;
            AutoDelete = autoDelete;
        }

        public IntPtr UnmanagedObject { get; protected set; }

        public bool AutoDelete { get; internal set; }
    }

    /// <summary>
    /// Names the native class that a wrapper class stands over.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class Interop
    {
        public static void SetAutoDelete(DisposableWrapper wrapper, bool autoDelete)
        {
            wrapper.AutoDelete = autoDelete;
        }

        /// <summary>
        /// Raises a native error code that is not OK as an Exception.
        /// </summary>
        public static void Check(int errorStatus)
        {
            if ((ErrorStatus)errorStatus != ErrorStatus.OK)
                throw new Exception((ErrorStatus)errorStatus);
        }
    }

    /// <summary>
    /// Values match Acad.ErrorStatus.
    /// </summary>
    public enum ErrorStatus
    {
        OK = 0,
        NullEntityPointer = 1,
        InvalidInput = 2,
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus)
            : base(errorStatus.ToString())
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }
}

namespace Acad
{
    /// <summary>
    /// The native error codes; values match Autodesk.AutoCAD.Runtime.ErrorStatus.
    /// </summary>
    public enum ErrorStatus
    {
        eOk = 0,
        eNullEntityPointer = 1,
        eInvalidInput = 2,
    }
}
