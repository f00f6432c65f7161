/*
 * DataRecord wraps a native AecbDataRecord and acts as the IDataFieldOperation behind its own
 * DataFields collection, so field list calls come back into this class and reach the native record
 * through Module1. The DataFieldCollectionType argument is accepted by each operation but never
 * reaches a native call, so every type value addresses the same single field list. Adding or
 * inserting a field moves its ownership to the record by clearing the field wrapper's AutoDelete,
 * and fields read back are non-owning wrappers. DataRecordCollection is the matching list view
 * over an IDataRecordOperation, with several members that only throw.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;

#pragma warning disable 1591

namespace Autodesk.Aec.Building.ApplicationServices
{

    [Wrapper("AecbDataRecord")]
    public partial class DataRecord : DisposableWrapper, System.ICloneable,IDataFieldOperation
    {
        /// <summary>
        /// Cache for the DataFields property, created on first read and reused after.
        /// </summary>
        internal DataFieldCollection m_pDataFields;

        internal unsafe AecbDataRecord* GetImpObj()
        {
            return (AecbDataRecord*) UnmanagedObject.ToPointer();
        }
        internal static DataRecord Create(System.IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.I1)]bool autoDelete)
        {
            return new DataRecord(unmanagedPointer, autoDelete);
        }
        /// <summary>
        /// Once Module1.tk has the native field, AutoDelete is turned off so disposing the caller's
        /// DataField no longer deletes a field the record now holds. The result is the last index
        /// after the add: a record with 2 fields grows to 3 and returns 2.
        /// </summary>
        internal virtual unsafe int Add(DataField value, DataFieldCollectionType type)
        {
            Module1.tk(GetImpObj(), value.GetImpObj());
            Interop.SetAutoDelete(value,false);
            return this.GetCount(type) - 1;
        }

        int IDataFieldOperation.Add(DataField value, DataFieldCollectionType type)
        {
            return this.Add(value, type);
        }

        /// <summary>
        /// Valid positions run from 0 through the current count inclusive, so a record with 3
        /// fields accepts index 3 but throws for 4 or -1. Ownership moves to the record only when
        /// the insert happens.
        /// </summary>
        internal virtual unsafe void Insert(int index, DataField value, DataFieldCollectionType type)
        {
            int nCount = GetCount(type);
            if (index >= 0 && index <= nCount)
            {
                Module1.abn(GetImpObj(), index, value.GetImpObj());
                Interop.SetAutoDelete(value, false);
            }
			else
			{
				throw new ArgumentOutOfRangeException("index");
			}
        }

        void IDataFieldOperation.Insert(int index, DataField value, DataFieldCollectionType type)
        {
           this.Insert(index,value,type);
        }
        /// <summary>
        /// The type argument is ignored; all fields go through one Module1.abm call.
        /// </summary>
        internal virtual unsafe void RemoveAll(DataFieldCollectionType type)
        {
            Module1.abm(GetImpObj());
        }

        void IDataFieldOperation.RemoveAll(DataFieldCollectionType type)
        {
            this.RemoveAll(type);
        }
        /// <summary>
        /// No range check happens here; the index goes straight to Module1.abl, unlike Insert and
        /// GetAt.
        /// </summary>
        internal virtual unsafe void RemoveAt(int index, DataFieldCollectionType type)
        {
            Module1.abl(this.GetImpObj(), index);
        }

        void IDataFieldOperation.RemoveAt(int index, DataFieldCollectionType type)
        {
            this.RemoveAt(index, type);
        }


        /// <summary>
        /// Indexes must fall in 0..count-1, else ArgumentOutOfRangeException. A native null becomes
        /// a null result, and a found field is wrapped with autoDelete false, so disposing the
        /// returned DataField leaves the record's field in place.
        /// </summary>
        internal virtual unsafe DataField GetAt(int index, DataFieldCollectionType type)
        {
            int size = this.GetCount(type);
            if(index >= 0 && index < size)
            {
                AecbDataField* pField = Module1.tw(GetImpObj() ,index);
                if((pField != null))
                {
                    return new DataField(new IntPtr(pField), false);
                }
                else
                {
                    return null;
                }
            }
			else
			{
				throw new ArgumentOutOfRangeException("index");
			}
        }

        DataField IDataFieldOperation.GetAt(int index, DataFieldCollectionType type)
        {
            return this.GetAt(index, type);
        }

        /// <summary>
        /// Module1.tx is asked for the count with no type, which is why every
        /// DataFieldCollectionType sees the same number.
        /// </summary>
        internal virtual unsafe int GetCount(DataFieldCollectionType type)
        {
            return Module1.tx(this.GetImpObj());
        }

        int IDataFieldOperation.GetCount(DataFieldCollectionType type)
        {
            return this.GetCount(type);
        }

        /// <summary>
        /// The first field that fits comes back as a non-owning wrapper, or null when none does.
        /// </summary>
        internal virtual unsafe DataField FindByName(string name, [MarshalAs(UnmanagedType.I1)]bool caseSensitive)
        {
            AecbDataField* pField = Module1.ty(GetImpObj(), name, caseSensitive);
            return (pField != null) ? new DataField(new IntPtr(pField), false) : null;
        }

        DataField IDataFieldOperation.FindByName(string name, bool caseSensitive)
        {
            return this.FindByName(name, caseSensitive);
        }

        /// <summary>
        /// Looks up by context alone through Module1.tz; the result follows the same null and
        /// ownership rules as FindByName.
        /// </summary>
        internal virtual unsafe DataField FindByContext(Autodesk.Aec.Building.DatabaseServices.Context context)
        {
            AecbDataField* pField = Module1.tz(GetImpObj(), context);
            return (pField != null) ? new DataField(new IntPtr(pField), false) : null;
        }

        DataField IDataFieldOperation.FindByContext(Autodesk.Aec.Building.DatabaseServices.Context context)
        {
            return this.FindByContext(context);
        }

        /// <summary>
        /// Module1.ua receives both the context and the index; the index is not checked against the
        /// count here.
        /// </summary>
        internal virtual unsafe DataField FindByContextAndIndex(Autodesk.Aec.Building.DatabaseServices.Context context, int index)
        {
            AecbDataField* pField = Module1.ua(GetImpObj(), context, index);
            return (pField != null) ? new DataField(new IntPtr(pField), false) : null;
        }

        DataField IDataFieldOperation.FindByContextAndIndex(Autodesk.Aec.Building.DatabaseServices.Context context, int index)
        {
            return this.FindByContextAndIndex(context, index);
        }

        public unsafe object Clone()
        {
            // The pointer from Module1.abj is wrapped with autoDelete true, so the clone owns its
            // native record; its DataFields cache starts empty and is built on first use.
            return new DataRecord(new IntPtr(Module1.abj(GetImpObj())), true);
        }

        #region Constructors
        protected internal  DataRecord(System.IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.I1)]bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// The native record comes from Module1.abk and is owned by this wrapper.
        /// </summary>
        public unsafe DataRecord() : this(new System.IntPtr(Module1.abk()), true)
        {
        }

        #endregion
        #region Properties

        [System.ComponentModel.Category("DataRecord")]
        public  DataFieldCollection DataFields
        {
            // NotDefinedType is passed as the type tag, which the operations in this class ignore.
            get
            { 
                if (m_pDataFields == null) 
                {
                    m_pDataFields = new DataFieldCollection(this, DataFieldCollectionType.NotDefinedType);
                } 
                return m_pDataFields; 
            }
        }

        #endregion


         
    }


    /// <summary>
    /// List view over records that, like DataFieldCollection, caches nothing and forwards each call
    /// to the operation given at construction.
    /// </summary>
    public class DataRecordCollection : IList
    {
         IDataRecordOperation m_Operation;
        #region IList Members

        public DataRecordCollection(IDataRecordOperation pOp)
        {
           m_Operation = pOp;            
        }

        public void CopyTo(DataRecord [] array, int start)
        {
            ((System.Collections.ICollection)this).CopyTo(array, start);
        }

        /// <summary>
        /// Same bounds rules as DataFieldCollection's CopyTo; with Count 0 any index from 0 through
        /// array.Length passes.
        /// </summary>
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            if (null == array)
            {
                throw new ArgumentNullException("array");
            }

            if (array.Rank != 1)
            {
                throw new ArgumentException("array->Rank != 1");
            }

            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("start");
            }

            if (index > array.Length)
            {
                throw new ArgumentOutOfRangeException("start");
            }

            if (Count + index > array.Length)
            {
                throw new ArgumentOutOfRangeException("start");
            }

            for(int i = 0; i < Count; ++i)
                array.SetValue(this[i], i + index);
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return null; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get { return false; }
        }

        bool System.Collections.IList.IsFixedSize
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get { return false; }
        }

        bool System.Collections.IList.IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get { return false; }
        }

        public int Add(DataRecord value)
        {
            return m_Operation.Add(value);
        }

        int System.Collections.IList.Add(object value)
        {
            return Add((DataRecord)value);
        }
        
        /// <summary>
        /// Always throws, whatever the argument, so IList.Contains on this collection throws as
        /// well; IndexOf and Remove below behave the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool Contains(DataRecord value)
        {
            throw new InvalidOperationException();
        }

        [return: MarshalAs(UnmanagedType.I1)]
        bool System.Collections.IList.Contains(object value)
        {
            return Contains((DataRecord)value);
        }

        public int IndexOf(DataRecord value)
        {
            throw new InvalidOperationException();
        }

        int System.Collections.IList.IndexOf(object value)
        {
            return IndexOf((DataRecord)value);
        }

        public void Insert(int index, DataRecord value)
        {
            m_Operation.Insert(index, value);
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            Insert(index, (DataRecord)value);
        }

        /// <summary>
        /// To take records out, use RemoveAt or Clear, which forward to the operation.
        /// </summary>
        public void Remove(DataRecord value)
        {
            throw new InvalidOperationException();
        }

        void System.Collections.IList.Remove(object value)
        {
            Remove((DataRecord)value);
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (DataRecord)value;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new DataRecordCollectionEnumerator(this);
        }

        /// <summary>
        /// Reads forward to the operation with no range check of their own; assignment always
        /// throws.
        /// </summary>
        public DataRecord this[int index]
        {
            get
            {
                return m_Operation.GetAt(index);
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        public void RemoveAt(int index)
        {
            m_Operation.RemoveAt(index);
        }

        public void Clear()
        {
            m_Operation.RemoveAll();
        }

        public int Count
        {
            get
            {
                return m_Operation.GetCount();
            }
        }

        /// <summary>
        /// Getter and setter forward straight to the operation; no limits are checked here.
        /// </summary>
        public int MaximumNumberRecords
        {
            get
            {
                return m_Operation.GetMaxNumberRecords();
            }
            set
            {
                m_Operation.SetMaxNumberRecords(value);
            }
        }

        public int FullyExpandedRecordCount
        {
            get
            {
                return m_Operation.GetFullyExpandedRecordCount();
            }
            set
            {
                m_Operation.SetFullyExpandedRecordCount(value);
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
