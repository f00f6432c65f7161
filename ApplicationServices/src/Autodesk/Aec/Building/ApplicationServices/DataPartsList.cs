/*
 * Wraps a native parts list that holds part-lookup entries, and serves as the
 * IDataPartLookupOperation behind its own DataParts collection. Each explicit interface member
 * calls an internal virtual method, which passes the GetImpObj pointer to a Module1 call, so
 * overriding those methods changes what the collection does. Entries added or inserted are handed
 * to the list by switching off their wrappers' auto-delete, while entries read or found come back
 * in wrappers that do not own them.
 */
namespace Autodesk.Aec.Building.ApplicationServices {
    using System;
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

    [Wrapper("AecbDataPartsList")]
    public partial class DataPartsList : DisposableWrapper, IDataPartLookupOperation {
        /// <summary>
        /// Null until DataParts is first read; the constructors do not set it.
        /// </summary>
        internal DataPartLookupCollection m_pDataParts;
        internal unsafe AecbDataPartsList* GetImpObj() {
            return (AecbDataPartsList*)UnmanagedObject.ToPointer();
        }
    
        internal static DataPartsList Create(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) {
            return new DataPartsList(unmanagedPointer, autoDelete);
        }
    
        /// <summary>
        /// The index of the new entry is the count after the call minus one, e.g. 3 entries
        /// afterwards gives 2. Auto-delete is switched off because the list now holds the entry.
        /// </summary>
        internal virtual unsafe int AddDataPartLookup(DataPartLookup value) {
            Module1.yc(GetImpObj(), value.GetImpObj());
            Interop.SetAutoDelete(value, false);
            return GetDataPartLookupCount() - 1;
        }
    
        int IDataPartLookupOperation.Add(DataPartLookup value) {
            return AddDataPartLookup(value);
        }
    
        internal virtual unsafe void InsertDataPartLookup(int index, DataPartLookup value) {
            int count = GetDataPartLookupCount();
            // Unlike DataList.Insert, the index must be below the current count: with 2 entries
            // only 0 and 1 pass while 2 throws, and on an empty list every insert throws, so
            // appending has to go through AddDataPartLookup.
            if ((index >= 0) && (index < count)) {
                Module1.yb(GetImpObj(), value.GetImpObj(), index);
                Interop.SetAutoDelete(value, false);
            }
            else {
                throw new System.ArgumentOutOfRangeException("index");
            }
        }
    
        void IDataPartLookupOperation.Insert(int index, DataPartLookup value) {
            InsertDataPartLookup(index, value);
        }
    
        internal virtual unsafe void RemoveAllDataPartLookup() {
            Module1.ya(GetImpObj());
        }
    
        void IDataPartLookupOperation.RemoveAll() {
            RemoveAllDataPartLookup();
        }
    
        /// <summary>
        /// The index is not range-checked on the managed side before the native call.
        /// </summary>
        internal virtual unsafe void RemoveDataPartLookupAt(int index) {
            Module1.xz(GetImpObj(), index, true);
        }
    
        void IDataPartLookupOperation.RemoveAt(int index) {
            RemoveDataPartLookupAt(index);
        }
    
        /// <summary>
        /// Accepts 0 to count minus one and throws ArgumentOutOfRangeException otherwise; a null
        /// native result comes back as null, and a found entry is wrapped without ownership.
        /// </summary>
        internal virtual unsafe DataPartLookup GetDataPartLookupAt(int index) {
            int count = GetDataPartLookupCount();
            if ((index >= 0) && (index < count)) {
                AecbDataPartLookup* pDataPartLookup = Module1.xy(GetImpObj(), index);
                if (pDataPartLookup != null) {
                    return new DataPartLookup(new IntPtr(pDataPartLookup), false);
                }
                return null;
            }
            throw new System.ArgumentOutOfRangeException("index");
        }
    
        DataPartLookup IDataPartLookupOperation.GetAt(int index) {
            return GetDataPartLookupAt(index);
        }
    
        internal virtual unsafe int GetDataPartLookupCount() {
            return Module1.xx(GetImpObj());
        }
    
        int IDataPartLookupOperation.GetCount() {
            return GetDataPartLookupCount();
        }
    
        /// <summary>
        /// The first entry of that name, as a wrapper that does not own it, or null.
        /// </summary>
        internal virtual unsafe DataPartLookup FindDataPartLookup(string value) {
            AecbDataPartLookup* pDataPartLookup = Module1.yd(GetImpObj(), value);
            if (pDataPartLookup != null) {
                return new DataPartLookup(new IntPtr(pDataPartLookup), false);
            }
            return null;
        }
    
        DataPartLookup IDataPartLookupOperation.Find(string value) {
            return FindDataPartLookup(value);
        }
    
        protected internal DataPartsList(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }
    
        /// <summary>
        /// Creates a new native parts list and owns it.
        /// </summary>
        public unsafe DataPartsList() : this(new IntPtr(Module1.ye()), true) {
        }
        
        [Category("DataPartsList")]
        public DataPartLookupCollection DataParts {
            // Built over this list once and cached; the collection calls back through the explicit
            // IDataPartLookupOperation members above.
            get {
                if (m_pDataParts == null)
                    m_pDataParts = new DataPartLookupCollection(this);
                return m_pDataParts;
            }
        }
    }
}
