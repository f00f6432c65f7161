/*
 * Wraps a native list of data fields and defines the collection type used for lists of such lists.
 * DataList sends each member to a Module1 call on the pointer from GetImpObj; its
 * IDataFieldOperation members accept a collection-type argument, but no shown implementation
 * passes it to a native call, so every type value sees the same count and indexes. Fields given to
 * the list through Add, Insert or the RangeDifference setters lose auto-delete, which makes the
 * list their owner, while fields read back come in wrappers that own nothing. DataListCollection
 * holds no items of its own: its counting, reading, adding, inserting and removing all go through
 * the IDataListOperation given at construction.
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

    [Wrapper("AecbDataList")]
    public partial class DataList : DisposableWrapper, ICloneable, IDataFieldOperation {
        /// <summary>
        /// Cached field collection, created on the first read of DataFields.
        /// </summary>
        private DataFieldCollection m_Fields;
        internal unsafe AecbDataList* GetImpObj() {
            return (AecbDataList*)UnmanagedObject.ToPointer();
        }
    
        internal static DataList Create(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) {
            return new DataList(unmanagedPointer, autoDelete);
        }
    
        /// <summary>
        /// The list takes the field, so auto-delete is switched off; the new field is last, and the
        /// type argument is ignored.
        /// </summary>
        internal virtual unsafe int Add(DataField value, DataFieldCollectionType type) {
            Module1.kx(GetImpObj(), value.GetImpObj());
            Interop.SetAutoDelete(value, false);
            // Index of the new field: a count of 5 after the native call returns 4.
            return GetCount(type) - 1;
        }
    
        int IDataFieldOperation.Add(DataField value, DataFieldCollectionType type) {
            return Add(value, type);
        }
    
        /// <summary>
        /// index may equal the count, which appends.
        /// </summary>
        internal virtual unsafe void Insert(int index, DataField value, DataFieldCollectionType type) {
            int count = GetCount(type);
            // With a count of 3, indexes 0 through 3 pass, while 4 or -1 throw; on the throwing
            // path auto-delete is left unchanged, so the caller still owns the field.
            if ((index >= 0) && (index <= count)) {
                Module1.kz(GetImpObj(), index, value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
            else {
                throw new System.ArgumentOutOfRangeException("index");
            }
        }
    
        void IDataFieldOperation.Insert(int index, DataField value, DataFieldCollectionType type) {
            Insert(index, value, type);
        }
    
        internal virtual unsafe void RemoveAll(DataFieldCollectionType type) {
            // The type argument is not passed on; the native call receives only the list and true.
            Module1.wi(GetImpObj(), true);
        }
    
        void IDataFieldOperation.RemoveAll(DataFieldCollectionType type) {
            RemoveAll(type);
        }
    
        internal virtual unsafe void RemoveAt(int index, DataFieldCollectionType type) {
            // Unlike Insert and GetAt, no managed range check is made here; the index goes
            // directly to the native call.
            Module1.ky(GetImpObj(), index);
        }
    
        void IDataFieldOperation.RemoveAt(int index, DataFieldCollectionType type) {
            RemoveAt(index, type);
        }
    
        internal virtual unsafe DataField GetAt(int index, DataFieldCollectionType type) {
            int count = GetCount(type);
            // Accepts 0 to count minus one and throws ArgumentOutOfRangeException otherwise. A
            // null native result comes back as null, and a found field is wrapped without
            // ownership, so disposing that wrapper leaves the field in the list.
            if ((index >= 0) && (index < count)) {
                AecbDataField* pField = Module1.kw(GetImpObj(), index);
                if (pField != null) {
                    return new DataField(new IntPtr(pField), false);
                }
                return null;
            }
            throw new System.ArgumentOutOfRangeException("index");
        }
    
        DataField IDataFieldOperation.GetAt(int index, DataFieldCollectionType type) {
            return GetAt(index, type);
        }
    
        internal virtual unsafe int GetCount(DataFieldCollectionType type) {
            // The type is ignored, so every DataFieldCollectionType value reports the same count,
            // which is also the bound that Insert and GetAt check against.
            return Module1.wh(GetImpObj());
        }
    
        int IDataFieldOperation.GetCount(DataFieldCollectionType type) {
            return GetCount(type);
        }
    
        internal virtual DataField FindByName(string name, [MarshalAs(UnmanagedType.U1)] bool caseSensitive) {
            throw new System.InvalidOperationException();
        }
    
        DataField IDataFieldOperation.FindByName(string name, bool caseSensitive) {
            return FindByName(name, caseSensitive);
        }
    
        internal virtual DataField FindByContext(Autodesk.Aec.Building.DatabaseServices.Context context) {
            throw new System.InvalidOperationException();
        }
    
        DataField IDataFieldOperation.FindByContext(Autodesk.Aec.Building.DatabaseServices.Context context) {
            return FindByContext(context);
        }
    
        internal virtual DataField FindByContextAndIndex(Autodesk.Aec.Building.DatabaseServices.Context context, int index) {
            throw new System.InvalidOperationException();
        }
    
        DataField IDataFieldOperation.FindByContextAndIndex(Autodesk.Aec.Building.DatabaseServices.Context context, int index) {
            return FindByContextAndIndex(context, index);
        }
    
        protected internal DataList(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {
            m_Fields = null;
        }
    
        /// <summary>
        /// Builds a native list from the given parameter context and index and owns it.
        /// </summary>
        public unsafe DataList(Autodesk.Aec.Building.DatabaseServices.Context parameterContext, int parameterIndex) : this(new IntPtr(Module1.wg(parameterContext, parameterIndex)), true) {
        }
    
        public unsafe object Clone() {
            // Uses its own native call and owns the copy; the result is typed as object because of
            // ICloneable.
            return new DataList(new IntPtr(Module1.wj(GetImpObj())), true);
        }
        
        [Category("DataList")]
        public DataFieldCollection DataFields {
            get {
                // NotDefinedType is what the collection is given, but because this list's members
                // ignore the type, it does not change which fields are seen.
                if (m_Fields == null)
                    m_Fields = new DataFieldCollection(this, DataFieldCollectionType.NotDefinedType);
                return m_Fields;
            }
        }
        
        [Category("DataList")]
        public unsafe Autodesk.Aec.Building.DatabaseServices.Context ParameterContext {
            get {
                return Module1.wf(GetImpObj());
            }
        }
        
        [Category("DataList")]
        public unsafe int ParameterIndex {
            get {
                return Module1.we(GetImpObj());
            }
        }
        
        [Category("DataList")]
        public unsafe int DefaultPosition {
            get {
                return Module1.wc(GetImpObj());
            }
            set {
                Module1.wd(GetImpObj(), value);
            }
        }
        
        [Category("DataList")]
        public unsafe DataField DefaultItem {
            // Returns null when the native call yields no field; otherwise it returns a non-owning
            // wrapper, so disposing it does not release the native field.
            get {
                AecbDataField* pField = Module1.wb(GetImpObj());
                if (pField != null) {
                    return new DataField(new IntPtr(pField), false);
                }
                return null;
            }
            // Null is rejected before any native call. Unlike the RangeDifference setters, this
            // one leaves the caller's wrapper with its auto-delete setting unchanged.
            set {
                if (value == null)
                    throw new System.ArgumentNullException("field");
                Module1.wd(GetImpObj(), value.GetImpObj());
            }
        }
        
        [Category("DataList")]
        public unsafe int CurrentPosition {
            get {
                return Module1.vz(GetImpObj());
            }
            set {
                Module1.wa(GetImpObj(), value);
            }
        }
        
        [Category("DataList")]
        public unsafe bool IsRangeList {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.vy(GetImpObj());
            }
        }
        
        [Category("DataList")]
        public unsafe bool IsRangeStepList {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.vx(GetImpObj());
            }
        }
        
        /// <summary>
        /// Write-only: the field is passed to the list, and then its wrapper's auto-delete is
        /// switched off, so disposing the caller's wrapper no longer releases it. A null value
        /// throws before the native call. The next three setters follow the same pattern.
        /// </summary>
        [Category("DataList")]
        public unsafe DataField RangeDifferenceMax {
            set {
                if (value == null)
                    throw new System.ArgumentNullException("field");
                Module1.vw(GetImpObj(), value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
        }
        
        [Category("DataList")]
        public unsafe DataField RangeDifferenceMin {
            set {
                if (value == null)
                    throw new System.ArgumentNullException("field");
                Module1.vv(GetImpObj(), value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
        }
        
        [Category("DataList")]
        public unsafe DataField RangeDifferenceDefault {
            set {
                if (value == null)
                    throw new System.ArgumentNullException("field");
                Module1.vu(GetImpObj(), value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
        }
        
        [Category("DataList")]
        public unsafe DataField RangeDifferenceStep {
            set {
                if (value == null)
                    throw new System.ArgumentNullException("field");
                Module1.vt(GetImpObj(), value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
        }
    
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RePopulateRangeList() {
            return Module1.vs(GetImpObj());
        }
    }
    
    /// <summary>
    /// Holds no items itself; counts, reads, adds, inserts and removals go through the
    /// IDataListOperation given to the constructor, so each call sees whatever state that operation
    /// reports at the time.
    /// </summary>
    public class DataListCollection : System.Collections.IList {
        private IDataListOperation m_Operation;
        public DataListCollection(IDataListOperation pOp) {
            m_Operation = pOp;
        }
    
        /// <summary>
        /// Goes through the non-generic CopyTo so its argument checks also apply to typed arrays;
        /// those errors name the parameter start to match this overload.
        /// </summary>
        public void CopyTo(DataList[] array, int start) {
            ((ICollection)(this)).CopyTo(array, start);
        }
    
        /// <summary>
        /// Uses the same bounds rules as the part lookup collection.
        /// </summary>
        void System.Collections.ICollection.CopyTo(System.Array array, int index) {
            // The elements must fit from index onward: with Count 3 and an array of length 5,
            // index 2 passes because 3 + 2 = 5, while index 3 throws. Count and the indexer each
            // call the operation again on every loop pass.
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
        
        public int Add(DataList value) {
            return m_Operation.Add(value);
        }
    
        /// <summary>
        /// A value that is not a DataList throws InvalidCastException at the cast; null passes
        /// through to the typed Add as null.
        /// </summary>
        int System.Collections.IList.Add(object value) {
            return Add((DataList)value);
        }
    
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(DataList value) {
            throw new System.InvalidOperationException();
        }
    
        [return: MarshalAs(UnmanagedType.U1)]
        bool System.Collections.IList.Contains(object value) {
            return Contains((DataList)value);
        }
    
        public int IndexOf(DataList value) {
            throw new System.InvalidOperationException();
        }
    
        int System.Collections.IList.IndexOf(object value) {
            return IndexOf((DataList)value);
        }
    
        public void Insert(int index, DataList value) {
            m_Operation.Insert(index, value);
        }
    
        void System.Collections.IList.Insert(int index, object value) {
            Insert(index, (DataList)value);
        }
    
        public void Remove(DataList value) {
            throw new System.InvalidOperationException();
        }
    
        void System.Collections.IList.Remove(object value) {
            Remove((DataList)value);
        }
    
        /// <summary>
        /// Non-generic access that forwards to the typed indexer below.
        /// </summary>
        object System.Collections.IList.this[int index] {
            get {
                return this[index];
            }
            set {
                this[index] = (DataList)value;
            }
        }
        
        public IEnumerator GetEnumerator() {
            return new DataListCollectionEnumerator(this);
        }
    
        public DataList this[int index] {
            get {
                // Each read goes to the operation's GetAt, and nothing is cached in the
                // collection.
                return m_Operation.GetAt(index);
            }
            set {
                throw new System.InvalidOperationException();
            }
        }
        
        public void RemoveAt(int index) {
            m_Operation.RemoveAt(index);
        }
    
        public void Clear() {
            m_Operation.RemoveAll();
        }
    
        /// <summary>
        /// Read from the operation on every access, so a loop that tests Count queries the
        /// operation again on each pass.
        /// </summary>
        public int Count {
            get {
                return m_Operation.GetCount();
            }
        }
    }
}
