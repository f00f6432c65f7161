/*
 * Wraps a native AecbDataField in a managed DataField and offers DataFieldCollection, a list view
 * that stores no fields of its own. Every collection call forwards to the IDataFieldOperation
 * given at construction and passes along the collection's DataFieldCollectionType, so Count and
 * each item reflect the native state at the moment of the call. Wrappers built by the public
 * constructor or by Clone own their native object, while the internal constructor lets an owner
 * hand out wrappers that don't. Membership tests compare native pointers, so two separate wrappers
 * around the same native field count as the same item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.Building.DatabaseServices;

#pragma warning disable 1591

namespace Autodesk.Aec.Building.ApplicationServices
{
    [Wrapper("AecbDataField")]
    public partial class DataField : DisposableWrapper, System.ICloneable
    {
        /// <summary>
        /// Reinterprets the pointer held by the DisposableWrapper base as the native field; every
        /// Module1 call in this class starts from it.
        /// </summary>
        internal unsafe AecbDataField* GetImpObj()
        {
            return (AecbDataField*)UnmanagedObject.ToPointer();
        }

        internal static DataField Create(System.IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.I1)]bool bAutoDelete)
        {
            return new DataField(unmanagedPointer, bAutoDelete);
        }
        #region Constructors
        /// <summary>
        /// autoDelete tells the DisposableWrapper base whether disposing this wrapper also deletes
        /// the native field; pass false when something else, such as a record holding the field,
        /// owns it.
        /// </summary>
        protected internal DataField(System.IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.I1)]bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// The native field comes from Module1.kq with the given name, context and parameter index,
        /// and autoDelete true makes this wrapper its owner.
        /// </summary>
        public unsafe DataField(string name, Context context, int parameterIndex) : this(new System.IntPtr(Module1.kq(name, context, parameterIndex)), true)
        {
        }
        #endregion

        #region Methods

        public unsafe void Clear()
        {
            Module1.vo(this.GetImpObj());
        }

        public unsafe object Clone()
        {
            // The pointer from Module1.kr is wrapped with autoDelete true, so the clone's wrapper
            // owns that native object separately from this one.
            return new DataField(new System.IntPtr(Module1.kr(this.GetImpObj())), true);
        }
		#endregion

		#region Properties


		[Category("DataField")]
		public unsafe bool IsCalculationVBFunction
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				return Module1.ks(this.GetImpObj());
			}
		}

		/// <summary>
		/// Setter only; it calls the Module1.kp overload taking a double plus an extra false
		/// argument, while the int and bool setters below pick their kp overloads by argument type.
		/// </summary>
		[Category("DataField")]
		public unsafe double ValueDouble
		{
			set
			{
				Module1.kp(this.GetImpObj(), value, false);
			}
		}

		[Category("DataField")]
		public unsafe int ValueInteger
		{
			set
			{
				Module1.kp(this.GetImpObj(), value);
			}
		}

		[Category("DataField")]
		public unsafe bool ValueBoolean
		{
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				Module1.kp(this.GetImpObj(), value);
			}
		}

		[Category("DataField")]
		public unsafe bool AllowOverride
		{
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				Module1.kn(this.GetImpObj(), value);
			}
		}

		[Category("DataField")]
		public unsafe bool Visible
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				return Module1.km(this.GetImpObj());
			}
		}

		#endregion

    }


    /// <summary>
    /// Holds only the operation and a type tag, with no cached items, so reads stay current after
    /// the native list changes but each one costs a call into the operation.
    /// </summary>
    public class DataFieldCollection : IList
    {
        private IDataFieldOperation m_pOperation;
        private DataFieldCollectionType m_type;
        #region IList Members

        public DataFieldCollection(IDataFieldOperation pOp, DataFieldCollectionType type)
        {
            m_pOperation = pOp;
            m_type = type;
        }

        public void CopyTo(DataField []array, int start)
        {
            ((System.Collections.ICollection)this).CopyTo(array, start);
        }

        /// <summary>
        /// Rejects a null or multi-dimensional array and any start index outside 0..array.Length,
        /// then requires room for all items: with Count 3 and an array of length 5, index 2 fits (3
        /// + 2 = 5) but index 3 throws.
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

            // Each this[i] fetches a fresh wrapper through the operation, and Count is read again
            // on every pass.
            for (int i = 0; i < Count; ++i)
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

        public int Add(DataField value)
        {
            return m_pOperation.Add(value, m_type);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-DataField argument; the other
        /// object-typed IList members here cast the same way.
        /// </summary>
        int System.Collections.IList.Add(object value)
        {
            return Add((DataField)value);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool Contains(DataField value)
        {
            return IndexOf(value) != -1;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        bool System.Collections.IList.Contains(object value)
        {
            return Contains((DataField)value);
        }

        /// <summary>
        /// A linear scan that matches by native pointer rather than by wrapper reference; a null
        /// value returns -1 before any pointer is read.
        /// </summary>
        public unsafe int IndexOf(DataField value)
        {
            if (null == value)
            {
                return -1;
            }

            for (int i = 0; i < Count; ++i)
            {
                if ((void *)this[i].GetImpObj() == (void *)value.GetImpObj())
                {
                    return i;
                }
            }
            return -1;
        }

        int System.Collections.IList.IndexOf(object value)
        {
            return IndexOf((DataField)value);
        }

        public void Insert(int index, DataField value)
        {
            m_pOperation.Insert(index, value, m_type);
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            Insert(index, (DataField)value);
        }

        /// <summary>
        /// A missing item is an error here: Remove throws rather than returning quietly.
        /// </summary>
        public void Remove(DataField value)
        {
            int index = IndexOf(value);
            if (index == -1)
                throw new InvalidOperationException("The item doesn't exist in the collection");
            RemoveAt(index);
        }

        void System.Collections.IList.Remove(object value)
        {
            Remove((DataField)value);
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (DataField)value;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new DataFieldCollectionEnumerator(this);
        }

        /// <summary>
        /// Items can be read but never replaced; the setter always throws, and the IList indexer
        /// setter routes here as well.
        /// </summary>
        public DataField this[int index]
        {
            get
            {
                return m_pOperation.GetAt(index, m_type);
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        public void RemoveAt(int index)
        {
            m_pOperation.RemoveAt(index, m_type);
        }

        public void Clear()
        {
            m_pOperation.RemoveAll(m_type);
        }

        public int Count
        {
            get
            {
                return m_pOperation.GetCount(m_type);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Unlike the list members, the three finders pass no collection type to the operation.
        /// </summary>
        public DataField FindByName(string name, [In, MarshalAs(UnmanagedType.I1)] bool caseSensitive)
        {
            return m_pOperation.FindByName(name, caseSensitive);
        }

        public DataField FindByContext(Context context)
        {
            return m_pOperation.FindByContext(context);
        }

        public DataField FindByContextAndIndex(Context context, int index)
        {
            return m_pOperation.FindByContextAndIndex(context, index);
        }
        #endregion
    }


}
