/*
 * Wraps a native part-lookup entry and defines a collection type for lists of such entries.
 * DataPartLookup exposes a name, a domain, a type and several flags as properties that read or
 * write the native object on each access, plus four indexed shape slots guarded by a managed range
 * check. DataPartLookupCollection stores only an IDataPartLookupOperation and sends counts, reads,
 * adds, inserts, removals and name searches to it. Contains and CopyTo are built on Count and the
 * indexer rather than on a single operation call.
 */
namespace Autodesk.Aec.Building.ApplicationServices {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AutoCAD.Internal;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Autodesk.AutoCAD.Windows;
    using Autodesk.Aec.PropertyData.Runtime;
    using Autodesk.Aec.Building.DatabaseServices;

    [Wrapper("AecbDataPartLookup")]
    public partial class DataPartLookup : DisposableWrapper, ICloneable {
        internal unsafe AecbDataPartLookup* GetImpObj() {
            return (AecbDataPartLookup*)UnmanagedObject.ToPointer();
        }
    
        internal static DataPartLookup Create(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete) {
            return new DataPartLookup(unmanagedPointer, bAutoDelete);
        }
    
        protected internal DataPartLookup(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }
    
        /// <summary>
        /// Creates a new native entry and owns it.
        /// </summary>
        public unsafe DataPartLookup() : this(new IntPtr(Module1.wy()), true) {
        }
    
        public unsafe object Clone() {
            // Wraps the native result with ownership, so the copy is released along with the
            // returned wrapper.
            return new DataPartLookup(new IntPtr(Module1.wz(GetImpObj())), true);
        }
        
        /// <summary>
        /// Each property reads or writes the native entry on every access; the wrapper holds none
        /// of these values.
        /// </summary>
        [Category("DataPartLookup")]
        public unsafe string Name {
            get {
                return Module1.xi(GetImpObj());
            }
            set {
                Module1.xj(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe Autodesk.Aec.Building.DatabaseServices.Domain Domain {
            get {
                return Module1.xm(GetImpObj());
            }
            set {
                Module1.xn(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe Autodesk.Aec.Building.DatabaseServices.Type Type {
            get {
                return Module1.xk(GetImpObj());
            }
            set {
                Module1.xl(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe bool AutoLayout {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.xg(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.xh(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe bool Placeholder {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.xe(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.xf(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe bool Eccentricity {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.xc(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.xd(GetImpObj(), value);
            }
        }
        
        [Category("DataPartLookup")]
        public unsafe bool Hidden {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.xa(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.xb(GetImpObj(), value);
            }
        }
        
        public unsafe void SetShape(int index, Autodesk.Aec.Building.DatabaseServices.BuiltInShape shape) {
            // Casting to uint turns the negative check and the upper check into one comparison: -1
            // becomes 4294967295 and fails, so only 0 through 3 reach the native call. Any other
            // index raises an AutoCAD Exception with InvalidInput rather than
            // ArgumentOutOfRangeException.
            if ((uint)index > 3u) {
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            }
            Module1.wk(GetImpObj(), index, shape);
        }
        
        public unsafe Autodesk.Aec.Building.DatabaseServices.BuiltInShape GetShape(int index) {
            // Same four-slot bound as SetShape, checked before the native read.
            if ((uint)index > 3u) {
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            }
            return Module1.wp(GetImpObj(), index);
        }
        
        public unsafe void Clear() {
            Module1.wx(GetImpObj());
        }
    }
    
    /// <summary>
    /// Holds no entries itself; counts, reads, adds, inserts, removals and Find each go straight to
    /// the operation passed in, so changes made through that operation are visible at once.
    /// </summary>
    public class DataPartLookupCollection : System.Collections.IList {
        private IDataPartLookupOperation m_pReference;
        public DataPartLookupCollection(IDataPartLookupOperation pRef) {
            m_pReference = pRef;
        }
    
        /// <summary>
        /// Goes through the non-generic CopyTo so its argument checks also apply to typed arrays.
        /// </summary>
        public void CopyTo(DataPartLookup[] array, int start) {
            ((ICollection)(this)).CopyTo(array, start);
        }
    
        /// <summary>
        /// A null or multi-dimensional array is rejected, and so is any index that leaves too
        /// little room: with Count 2 and an array of length 4, index 2 passes and index 3 throws.
        /// The loop reads Count and the indexer again on every pass.
        /// </summary>
        void System.Collections.ICollection.CopyTo(System.Array array, int index) {
            if (null == array)
                throw new System.ArgumentNullException("array");
            if (array.Rank != 1)
                throw new System.ArgumentException("array->Rank != 1");
            if (index < 0)
                throw new System.ArgumentOutOfRangeException("start");
            if (index > array.Length)
                throw new System.ArgumentOutOfRangeException("start");
            if ((Count + index) > array.Length)
                throw new System.ArgumentOutOfRangeException("start");
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], i + index);
        }
    
        object System.Collections.ICollection.SyncRoot {
            get {
                return null;
            }
        }
    
        bool System.Collections.ICollection.IsSynchronized {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return false;
            }
        }

        bool System.Collections.IList.IsFixedSize {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return false;
            }
        }
    
        bool System.Collections.IList.IsReadOnly {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return false;
            }
        }
        
        public int Add(DataPartLookup value) {
            return m_pReference.Add(value);
        }
    
        /// <summary>
        /// A value that is not a DataPartLookup throws InvalidCastException at the cast.
        /// </summary>
        int System.Collections.IList.Add(object value) {
            return Add((DataPartLookup)value);
        }
    
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(DataPartLookup value) {
            // Matches by Name, not by identity: value.Name is read once and compared with each
            // entry's name using string.Equals, which is ordinal and case-sensitive, so Pipe does
            // not match pipe. The scan stops at the first match, and an empty collection returns
            // false.
            string name = value.Name;
            for (int i = 0; i < Count; i++) {
                string key = this[i].Name;
                if (name.Equals(key))
                    return true;
            }
            return false;
        }
    
        [return: MarshalAs(UnmanagedType.U1)]
        bool System.Collections.IList.Contains(object value) {
            return Contains((DataPartLookup)value);
        }
    
        public int IndexOf(DataPartLookup value) {
            throw new System.InvalidOperationException();
        }
    
        int System.Collections.IList.IndexOf(object value) {
            return IndexOf((DataPartLookup)value);
        }
    
        public void Insert(int index, DataPartLookup value) {
            m_pReference.Insert(index, value);
        }
    
        void System.Collections.IList.Insert(int index, object value) {
            Insert(index, (DataPartLookup)value);
        }
    
        public void Remove(DataPartLookup value) {
            throw new System.InvalidOperationException();
        }
    
        void System.Collections.IList.Remove(object value) {
            Remove((DataPartLookup)value);
        }
    
        object System.Collections.IList.this[int index] {
            get {
                return this[index];
            }
            set {
                this[index] = (DataPartLookup)value;
            }
        }
        
        public IEnumerator GetEnumerator() {
            return new DataPartLookupCollectionEnumerator(this);
        }
    
        public DataPartLookup this[int index] {
            get {
                // Reads go to the operation's GetAt, and any range check is left to that
                // operation.
                return m_pReference.GetAt(index);
            }
            set {
                throw new System.InvalidOperationException();
            }
        }
        
        public void RemoveAt(int index) {
            m_pReference.RemoveAt(index);
        }
    
        public void Clear() {
            m_pReference.RemoveAll();
        }
    
        /// <summary>
        /// Queried from the operation on every access.
        /// </summary>
        public int Count {
            get {
                return m_pReference.GetCount();
            }
        }
    
        /// <summary>
        /// The string is passed to the operation unchanged; unlike Contains, no matching happens in
        /// the collection.
        /// </summary>
        public DataPartLookup Find(string value) {
            return m_pReference.Find(value);
        }
    }
}
