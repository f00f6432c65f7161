// Stand-in for the host CAD program's drawing database and its building and IFC classes: an
// ObjectId names an object that this stand-in holds in memory; members, fittings, multi-view
// parts, styles and IFC type objects are plain objects with the values that the project reads.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId
    {
        private static readonly List<object> s_objects = new List<object>();
        private readonly int m_index;

        private ObjectId(int index)
        {
            m_index = index;
        }

        /// <summary>
        /// Puts an object into the drawing and returns its id.
        /// </summary>
        public static ObjectId Add(object value)
        {
            lock (s_objects)
            {
                s_objects.Add(value);
                return new ObjectId(s_objects.Count);
            }
        }

        public object GetObject()
        {
            lock (s_objects)
                return m_index == 0 ? null : s_objects[m_index - 1];
        }
    }

    /// <summary>
    /// A style: a named record of a dictionary.
    /// </summary>
    public class DictionaryRecord
    {
        public DictionaryRecord(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// A transformation; the project only hands it on.
    /// </summary>
    public struct Matrix3d
    {
    }
}

namespace Autodesk.Aec.Building.DatabaseServices
{
    public enum Domain { Undefined = 0, Duct = 1, Pipe = 2, CableTray = 3 }

    public enum Type { Undefined = 0, Elbow = 1, Tee = 2, Transition = 3 }

    public enum ContentType { Undefined = 0, Parametric = 1, BlockBased = 2 }

    public enum BuiltInShape { Undefined = 0, Round = 1, Rectangular = 2, Oval = 3 }

    public enum ConnectionType { Undefined = 0, Flanged = 1, Welded = 2, Threaded = 3 }

    public enum Context { Undefined = 0, Diameter = 1, Width = 2, Height = 3, Length = 4 }

    /// <summary>
    /// A building-service member. Its native object is the member itself, handed out under one
    /// pointer; EngineeringData holds the field values that the part manager sets, by field name.
    /// </summary>
    public class Member : DisposableWrapper
    {
        public Member(Domain domain)
            : base(IntPtr.Zero, false)
        {
            Domain = domain;
            UnmanagedObject = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        /// <summary>
        /// A wrapper over the given native pointer; IntPtr.Zero gives a member without a native
        /// object.
        /// </summary>
        public Member(IntPtr unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        public Domain Domain { get; }

        public Dictionary<string, object> EngineeringData { get; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// A fitting, with the size of each of its connectors.
    /// </summary>
    public class Fitting : Member
    {
        public Fitting(Domain domain, params double[] connectorSizes)
            : base(domain)
        {
            ConnectorSizes = connectorSizes;
        }

        public double[] ConnectorSizes { get; }
    }

    /// <summary>
    /// A multi-view part with its sub-type and its style (null for none).
    /// </summary>
    public class MultiViewPart
    {
        public MultiViewPart(string partSubType, Autodesk.AutoCAD.DatabaseServices.DictionaryRecord style)
        {
            PartSubType = partSubType;
            Style = style;
        }

        public string PartSubType { get; }

        public Autodesk.AutoCAD.DatabaseServices.DictionaryRecord Style { get; }
    }
}

namespace Autodesk.Aec.Ifc.FrameWork
{
    /// <summary>
    /// An IFC type object made from a style.
    /// </summary>
    public class FwStyleBase
    {
        public FwStyleBase(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string ElementType { get; set; }
    }
}
