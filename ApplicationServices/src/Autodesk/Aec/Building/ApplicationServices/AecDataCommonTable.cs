/*
 * Wraps two native table objects for managed callers: a base table with a few settings exposed as
 * properties, and a derived table that also holds data records. Each member turns the wrapper's
 * stored pointer into a typed native pointer through GetImpObj and passes it to a Module1 call, so
 * the only managed state is the cached record collection. Ownership follows the autoDelete flag:
 * tables the wrappers create or clone are owned, records read back are not, and records added are
 * handed to the table. The derived table's explicit IDataRecordOperation members call internal
 * virtual methods, so overriding those changes what interface callers get.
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

    [Wrapper("AecbDataCommonTable")]
    public partial class DataCommonTable : DisposableWrapper, ICloneable {
        /// <summary>
        /// The cast pointer is usable only while the native object behind this wrapper is alive;
        /// after that object is released it must not be dereferenced.
        /// </summary>
        internal unsafe AecbDataCommonTable* GetImpObj() {
            return (AecbDataCommonTable*)UnmanagedObject.ToPointer();
        }
    
        /// <summary>
        /// Wraps an existing native table; pass true for bAutoDelete only when this wrapper should
        /// release that table when it is disposed.
        /// </summary>
        internal static DataCommonTable Create(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete) {
            return new DataCommonTable(unmanagedPointer, bAutoDelete);
        }
    
        protected internal DataCommonTable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
        }
    
        /// <summary>
        /// A new wrapper over a deep copy of the native table; the copy is owned by the new wrapper.
        /// </summary>
        public virtual unsafe object Clone() {
            // The result is typed as object to satisfy ICloneable, so callers must cast it back;
            // DataExpandedTable overrides this to produce its own type.
            return new DataCommonTable(new IntPtr(Module1.uw(GetImpObj())), true);
        }
    
        /// <summary>
        /// Each property below reads or writes the native table on every access and caches nothing,
        /// so a value changed elsewhere on the same native object shows up at once. The Category
        /// attribute groups them under one heading in a property grid.
        /// </summary>
        [Category("DataCommonTable")]
        public unsafe int ConnectionCount {
            get {
                return Module1.uu(GetImpObj());
            }
            set {
                Module1.uv(GetImpObj(), value);
            }
        }
        
        [Category("DataCommonTable")]
        public unsafe bool CustomSizingFlag {
            // The U1 marshaling makes the bool cross the native boundary as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.us(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.ut(GetImpObj(), value);
            }
        }
        
        [Category("DataCommonTable")]
        public unsafe bool PersistentPathsRelativeToCatalog {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.uo(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.up(GetImpObj(), value);
            }
        }
        
        [Category("DataCommonTable")]
        public unsafe bool ParameterSortingEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.un(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.tm(GetImpObj(), value);
            }
        }
        
        [Category("DataCommonTable")]
        public unsafe bool FileMigrateFlag {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.uq(GetImpObj());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                Module1.ur(GetImpObj(), value);
            }
        }
    }
    
    [Wrapper("AecbDataExpandedTable")]
    public class DataExpandedTable : DataCommonTable, ICloneable, IDataRecordOperation {
        /// <summary>
        /// Stays null until DataRecords is first read.
        /// </summary>
        internal DataRecordCollection m_pDataRecords;
        internal new unsafe AecbDataExpandedTable* GetImpObj() {
            return (AecbDataExpandedTable*)base.GetImpObj();
        }
    
        internal static DataExpandedTable Create(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) {
            return new DataExpandedTable(unmanagedPointer, autoDelete);
        }
    
        /// <summary>
        /// Once the native call has run, the table holds the record, so the caller's wrapper has
        /// auto-delete switched off; otherwise disposing that wrapper would release a record the
        /// table still uses. The index returned is the new count minus one, e.g. a count of 4 after
        /// the call gives 3.
        /// </summary>
        internal virtual unsafe int Add(DataRecord value) {
            Module1.vj(GetImpObj(), value.GetImpObj());
            Interop.SetAutoDelete(value, false);
            return GetCount() - 1;
        }
    
        int IDataRecordOperation.Add(DataRecord value) {
            return Add(value);
        }
    
        /// <summary>
        /// Uses the same native call as RemoveAt, always at index 0, and re-reads the count on each
        /// pass until it reports zero; on an empty table the loop body does not run.
        /// </summary>
        internal virtual unsafe void RemoveAll() {
            while (GetCount() > 0)
                Module1.vi(GetImpObj(), 0);
        }
    
        void IDataRecordOperation.RemoveAll() {
            RemoveAll();
        }
    
        internal virtual void Insert(int index, DataRecord value) {
            throw new System.InvalidOperationException();
        }
    
        void IDataRecordOperation.Insert(int index, DataRecord value) {
            Insert(index, value);
        }
    
        /// <summary>
        /// Unlike GetAt, no managed range check is made; the index goes straight to the native
        /// call.
        /// </summary>
        internal virtual unsafe void RemoveAt(int index) {
            Module1.vi(GetImpObj(), index);
        }
    
        void IDataRecordOperation.RemoveAt(int index) {
            RemoveAt(index);
        }
    
        /// <summary>
        /// Valid indexes run from 0 to count minus one: with a count of 3, index 3 or -1 throws
        /// ArgumentOutOfRangeException. A null native result comes back as null rather than an
        /// exception, and a found record is wrapped with autoDelete false, so disposing that
        /// wrapper leaves the record in the table.
        /// </summary>
        internal virtual unsafe DataRecord GetAt(int index) {
            int count = GetCount();
            if ((index >= 0) && (index < count)) {
                AecbDataRecord* pDataRecord = Module1.vh(GetImpObj(), index);
                if (pDataRecord != null) {
                    return new DataRecord(new IntPtr(pDataRecord), false);
                }
                return null;
            }
            throw new System.ArgumentOutOfRangeException("index");
        }
    
        DataRecord IDataRecordOperation.GetAt(int index) {
            return GetAt(index);
        }
    
        internal virtual unsafe int GetCount() {
            return Module1.vg(GetImpObj());
        }
    
        int IDataRecordOperation.GetCount() {
            return GetCount();
        }
    
        internal virtual unsafe int GetMaxNumberRecords() {
            return Module1.vf(GetImpObj());
        }
    
        int IDataRecordOperation.GetMaxNumberRecords() {
            return GetMaxNumberRecords();
        }
    
        internal virtual unsafe void SetMaxNumberRecords(int number) {
            Module1.ve(GetImpObj(), number);
        }
    
        void IDataRecordOperation.SetMaxNumberRecords(int number) {
            SetMaxNumberRecords(number);
        }
    
        internal virtual unsafe int GetFullyExpandedRecordCount() {
            return (int)Module1.vd(GetImpObj());
        }
    
        int IDataRecordOperation.GetFullyExpandedRecordCount() {
            return GetFullyExpandedRecordCount();
        }
    
        internal virtual unsafe void SetFullyExpandedRecordCount(int count) {
            Module1.vc(GetImpObj(), count);
        }
    
        void IDataRecordOperation.SetFullyExpandedRecordCount(int count) {
            SetFullyExpandedRecordCount(count);
        }
    
        protected internal DataExpandedTable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
            m_pDataRecords = null;
        }
    
        /// <summary>
        /// Creates a fresh native table and owns it, so disposing this wrapper releases it.
        /// </summary>
        public unsafe DataExpandedTable() : this(new IntPtr(Module1.vk()), true) {
        }
    
        /// <summary>
        /// Uses the same native call as DataCommonTable.Clone on the base-typed pointer, but wraps
        /// the result as a DataExpandedTable that owns the copy.
        /// </summary>
        public override unsafe object Clone() {
            return new DataExpandedTable(new IntPtr(Module1.uw(base.GetImpObj())), true);
        }
        
        [Category("DataExpandedTable")]
        public DataRecordCollection DataRecords {
            get {
                // Built once over this table and then reused, so every read returns the same
                // collection instance.
                if (m_pDataRecords == null)
                    m_pDataRecords = new DataRecordCollection(this);
                return m_pDataRecords;
            }
        }
    }
}
