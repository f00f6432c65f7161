/*
 * Wraps a native raw part table that holds basic-table records, a constant field set, a calculated
 * field set and a constant list set. The explicit IDataRecordOperation, IDataFieldOperation and
 * IDataListOperation members each delegate to an internal virtual method. The record, field and
 * list collection views are created lazily with a reference to this table. Adding or inserting
 * hands the item's native object to the table by turning off its wrapper's auto-delete, while
 * getters return non-owning wrappers. Field methods pick their native call by
 * DataFieldCollectionType; any other type gives a count of -1.
 */
using Acad;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Autodesk.Aec.Building.ApplicationServices
{
	[Wrapper("AecbDataRawTable")]
	public class DataRawTable : DataCommonTable, IDataRecordOperation, IDataFieldOperation, IDataListOperation
	{
		/// <summary>
		/// Lazy view over the basic-table records. It stays null until BasicTable is first read and
		/// is reused after that.
		/// </summary>
		private DataRecordCollection m_BasicTable;

		/// <summary>
		/// Lazy view over the constant field set, built by ConstSet, including when
		/// RemoveAllDataField goes through it.
		/// </summary>
		private DataFieldCollection m_ConstSet;

		/// <summary>
		/// Lazy view over the calculated field set, built by CalculateSet, including when
		/// RemoveAllDataField goes through it.
		/// </summary>
		private DataFieldCollection m_CalcSet;

		/// <summary>
		/// Lazy view over the constant list set, built on the first read of ConstListSet.
		/// </summary>
		private DataListCollection m_ConstListSet;

		/// <summary>
		/// Narrows the base class's native pointer to the raw-table type. Because new hides the
		/// base method, a call through a DataCommonTable reference gets the base version.
		/// </summary>
		internal new unsafe AecbDataRawTable* GetImpObj()
		{
			return (AecbDataRawTable*)base.GetImpObj();
		}

		internal static DataRawTable Create(IntPtr unmanagedPointer, bool autoDelete)
		{
			return new DataRawTable(unmanagedPointer, autoDelete);
		}

		internal virtual unsafe int AddDataRecord(DataRecord value)
		{
			Module1.abh(this.GetImpObj(), value.GetImpObj());
			// From here the table owns the record's native object, so disposing the managed
			// DataRecord no longer deletes it.
			Interop.SetAutoDelete(value, false);
			// The new record is taken to be last, so its index is count minus one. With 3 records
			// before the add, the count becomes 4 and 3 is returned.
			return ((IDataRecordOperation)this).GetCount() - 1;
		}

		int IDataRecordOperation.Add(DataRecord value)
		{
			return this.AddDataRecord(value);
		}

		internal virtual unsafe void InsertDataRecord(int index, DataRecord value)
		{
			int count = ((IDataRecordOperation)this).GetCount();
			// Insert accepts an index equal to the count, meaning after the last item. With 3
			// records, 0 to 3 pass and 4 throws.
			if (index < 0 || index > count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			Module1.abg(this.GetImpObj(), index, value.GetImpObj());
			Interop.SetAutoDelete(value, false);
		}

		void IDataRecordOperation.Insert(int index, DataRecord value)
		{
			this.InsertDataRecord(index, value);
		}

		internal virtual unsafe void RemoveAllDataRecord()
		{
			// Always removes index 0 and rereads the native count on each pass, ending when the
			// count reaches 0. An empty table makes no removal call.
			while (Module1.abf(this.GetImpObj()) > 0)
			{
				Module1.abe(this.GetImpObj(), 0);
			}
		}

		void IDataRecordOperation.RemoveAll()
		{
			this.RemoveAllDataRecord();
		}

		internal virtual unsafe void RemoveDataRecordAt(int index)
		{
			// The index is not range-checked here, unlike in GetDataRecordAt; it goes to native as
			// given.
			Module1.abe(this.GetImpObj(), index);
		}

		void IDataRecordOperation.RemoveAt(int index)
		{
			this.RemoveDataRecordAt(index);
		}

		internal virtual unsafe DataRecord GetDataRecordAt(int index)
		{
			int count = ((IDataRecordOperation)this).GetCount();
			// The valid range is 0 to count minus one, so an empty table throws for every index.
			if (index < 0 || index >= count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			AecbDataRecord* ptr = Module1.abd(this.GetImpObj(), index);
			if (ptr == null)
			{
				// A null native result is returned as null, with no wrapper built.
				return null;
			}
			// With autoDelete false the table keeps ownership, so disposing the returned wrapper
			// leaves the record in place.
			return new DataRecord(new IntPtr(ptr), false);
		}

		DataRecord IDataRecordOperation.GetAt(int index)
		{
			return this.GetDataRecordAt(index);
		}

		internal virtual unsafe int GetDataRecordCount()
		{
			return Module1.abf(this.GetImpObj());
		}

		int IDataRecordOperation.GetCount()
		{
			return this.GetDataRecordCount();
		}

		/// <summary>
		/// The raw table supports neither record limits nor expanded counts: all four of these
		/// accessors throw InvalidOperationException. They are virtual, so a derived type can
		/// override them.
		/// </summary>
		internal virtual int GetMaxNumberRecords()
		{
			throw new InvalidOperationException();
		}

		int IDataRecordOperation.GetMaxNumberRecords()
		{
			return this.GetMaxNumberRecords();
		}

		internal virtual void SetMaxNumberRecords(int number)
		{
			throw new InvalidOperationException();
		}

		void IDataRecordOperation.SetMaxNumberRecords(int number)
		{
			this.SetMaxNumberRecords(number);
		}

		internal virtual int GetFullyExpandedRecordCount()
		{
			throw new InvalidOperationException();
		}

		int IDataRecordOperation.GetFullyExpandedRecordCount()
		{
			return this.GetFullyExpandedRecordCount();
		}

		internal virtual void SetFullyExpandedRecordCount(int count)
		{
			throw new InvalidOperationException();
		}

		void IDataRecordOperation.SetFullyExpandedRecordCount(int count)
		{
			this.SetFullyExpandedRecordCount(count);
		}

		internal virtual unsafe int AddDataField(DataField value, DataFieldCollectionType type)
		{
			// Only the two known collection types reach native. Any other type returns -1 and
			// leaves the field's ownership as it was.
			switch (type)
			{
			case DataFieldCollectionType.ConstSetType:
				Module1.abc(this.GetImpObj(), value.GetImpObj());
				break;
			case DataFieldCollectionType.CalculateSetType:
				Module1.abb(this.GetImpObj(), value.GetImpObj());
				break;
			default:
				return -1;
			}
			Interop.SetAutoDelete(value, false);
			// Returns the index of the appended field within the chosen set, counted as in
			// AddDataRecord.
			return ((IDataFieldOperation)this).GetCount(type) - 1;
		}

		int IDataFieldOperation.Add(DataField value, DataFieldCollectionType type)
		{
			return this.AddDataField(value, type);
		}

		internal virtual unsafe void InsertDataField(int index, DataField value, DataFieldCollectionType type)
		{
			// For an unknown type GetCount returns -1, so any index fails this test (0 > -1, and a
			// negative index fails the first half). An unknown type therefore always throws before
			// the switch.
			int count = ((IDataFieldOperation)this).GetCount(type);
			if (index < 0 || index > count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			switch (type)
			{
			case DataFieldCollectionType.ConstSetType:
				Module1.aba(this.GetImpObj(), index, value.GetImpObj());
				break;
			case DataFieldCollectionType.CalculateSetType:
				Module1.aaz(this.GetImpObj(), index, value.GetImpObj());
				break;
			default:
				return;
			}
			Interop.SetAutoDelete(value, false);
		}

		void IDataFieldOperation.Insert(int index, DataField value, DataFieldCollectionType type)
		{
			this.InsertDataField(index, value, type);
		}

		internal virtual void RemoveAllDataField(DataFieldCollectionType type)
		{
			// Unlike records and lists, fields are cleared through the ConstSet or CalculateSet
			// view, creating it if it was never read. RemoveAt(0) repeats until the view's Count
			// is 0, and an unknown type returns at once.
			DataFieldCollection dataFieldCollection;
			switch (type)
			{
			default:
				return;
			case DataFieldCollectionType.ConstSetType:
				dataFieldCollection = ConstSet;
				break;
			case DataFieldCollectionType.CalculateSetType:
				dataFieldCollection = CalculateSet;
				break;
			}
			while (dataFieldCollection != null && dataFieldCollection.Count != 0)
			{
				dataFieldCollection.RemoveAt(0);
			}
		}

		void IDataFieldOperation.RemoveAll(DataFieldCollectionType type)
		{
			this.RemoveAllDataField(type);
		}

		internal virtual unsafe void RemoveDataFieldAt(int index, DataFieldCollectionType type)
		{
			// Unknown types are ignored silently, and the index is not range-checked.
			switch (type)
			{
			case DataFieldCollectionType.ConstSetType:
				Module1.aay(this.GetImpObj(), index);
				break;
			case DataFieldCollectionType.CalculateSetType:
				Module1.aax(this.GetImpObj(), index);
				break;
			}
		}

		void IDataFieldOperation.RemoveAt(int index, DataFieldCollectionType type)
		{
			this.RemoveDataFieldAt(index, type);
		}

		internal virtual unsafe DataField GetDataFieldAt(int index, DataFieldCollectionType type)
		{
			// The check runs before the type switch. With an unknown type the count is -1, so
			// every index throws and the default null return is never reached that way.
			int count = ((IDataFieldOperation)this).GetCount(type);
			if (index < 0 || index >= count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			AecbDataField* ptr = null;
			switch (type)
			{
			default:
				return null;
			case DataFieldCollectionType.ConstSetType:
				ptr = Module1.aaw(this.GetImpObj(), index);
				break;
			case DataFieldCollectionType.CalculateSetType:
				ptr = Module1.aav(this.GetImpObj(), index);
				break;
			}
			if (ptr == null)
			{
				return null;
			}
			// The wrapper does not own the field, as with records, so disposing it leaves the
			// field in the table.
			return new DataField(new IntPtr(ptr), false);
		}

		DataField IDataFieldOperation.GetAt(int index, DataFieldCollectionType type)
		{
			return this.GetDataFieldAt(index, type);
		}

		internal virtual unsafe int GetDataFieldCount(DataFieldCollectionType type)
		{
			// -1 marks an unknown collection type. Add returns it, and Insert and GetAt compare
			// against it, which rejects every index.
			int result = -1;
			switch (type)
			{
			default:
				return result;
			case DataFieldCollectionType.ConstSetType:
				result = Module1.aau(this.GetImpObj());
				break;
			case DataFieldCollectionType.CalculateSetType:
				result = Module1.aat(this.GetImpObj());
				break;
			}
			return result;
		}

		int IDataFieldOperation.GetCount(DataFieldCollectionType type)
		{
			return this.GetDataFieldCount(type);
		}

		/// <summary>
		/// None of the three field searches is supported by the raw table; each throws
		/// InvalidOperationException unless a derived type overrides it.
		/// </summary>
		internal virtual DataField FindByName(string name, bool caseSensitive)
		{
			throw new InvalidOperationException();
		}

		DataField IDataFieldOperation.FindByName(string name, bool caseSensitive)
		{
			return this.FindByName(name, caseSensitive);
		}

		internal virtual DataField FindByContext(Context context)
		{
			throw new InvalidOperationException();
		}

		DataField IDataFieldOperation.FindByContext(Context context)
		{
			return this.FindByContext(context);
		}

		internal virtual DataField FindByContextAndIndex(Context context, int index)
		{
			throw new InvalidOperationException();
		}

		DataField IDataFieldOperation.FindByContextAndIndex(Context context, int index)
		{
			return this.FindByContextAndIndex(context, index);
		}

		internal virtual unsafe int AddDataList(DataList value)
		{
			Module1.aas(this.GetImpObj(), value.GetImpObj());
			Interop.SetAutoDelete(value, false);
			// Index of the appended list, counted the same way as for records.
			return ((IDataListOperation)this).GetCount() - 1;
		}

		int IDataListOperation.Add(DataList value)
		{
			return this.AddDataList(value);
		}

		internal virtual unsafe void InsertDataList(int index, DataList value)
		{
			int count = ((IDataListOperation)this).GetCount();
			if (index < 0 || index > count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			Module1.aar(this.GetImpObj(), index, value.GetImpObj());
			Interop.SetAutoDelete(value, false);
		}

		void IDataListOperation.Insert(int index, DataList value)
		{
			this.InsertDataList(index, value);
		}

		internal virtual unsafe void RemoveAllDataList()
		{
			// Clears lists the same way as records: it keeps removing index 0 until the native
			// count is 0.
			while (Module1.aaq(this.GetImpObj()) > 0)
			{
				Module1.aap(this.GetImpObj(), 0);
			}
		}

		void IDataListOperation.RemoveAll()
		{
			this.RemoveAllDataList();
		}

		internal virtual unsafe void RemoveDataListAt(int index)
		{
			// The index goes to native unchecked.
			Module1.aap(this.GetImpObj(), index);
		}

		void IDataListOperation.RemoveAt(int index)
		{
			this.RemoveDataListAt(index);
		}

		internal virtual unsafe DataList GetDataListAt(int index)
		{
			int count = ((IDataListOperation)this).GetCount();
			if (index < 0 || index >= count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			AecbDataList* ptr = Module1.aao(this.GetImpObj(), index);
			if (ptr == null)
			{
				return null;
			}
			// The wrapper does not own the list, so the table keeps it when the wrapper is
			// disposed.
			return new DataList(new IntPtr(ptr), false);
		}

		DataList IDataListOperation.GetAt(int index)
		{
			return this.GetDataListAt(index);
		}

		internal virtual unsafe int GetDataListCount()
		{
			return Module1.aaq(this.GetImpObj());
		}

		int IDataListOperation.GetCount()
		{
			return this.GetDataListCount();
		}

		protected internal DataRawTable(IntPtr unmanagedPointer, bool autoDelete)
			: base(unmanagedPointer, autoDelete)
		{
			// The collection views start unset and are built on first access.
			m_BasicTable = null;
			m_ConstSet = null;
			m_CalcSet = null;
			m_ConstListSet = null;
		}

		/// <summary>
		/// The native table created here is owned by this wrapper.
		/// </summary>
		public unsafe DataRawTable()
			: this(new IntPtr(Module1.abi()), true)
		{
		}

		public override unsafe object Clone()
		{
			// Wraps the pointer that Module1.uw returns for the base-class pointer in a new owning
			// wrapper. The clone's views start unset and are built on demand.
			return new DataRawTable(new IntPtr(Module1.uw(base.GetImpObj())), true);
		}

		[Category("DataRawTable")]
		public unsafe int ParameterCount
		{
			get
			{
				return Module1.aan(this.GetImpObj());
			}
		}

		[Category("DataRawTable")]
		public unsafe int ParameterCountFromBasicTable
		{
			get
			{
				return Module1.aam(this.GetImpObj());
			}
		}

		[Category("DataRawTable")]
		public DataRecordCollection BasicTable
		{
			get
			{
				// Each table keeps one view, and later reads return the same DataRecordCollection.
				if (m_BasicTable == null)
				{
					m_BasicTable = new DataRecordCollection(this);
				}
				return m_BasicTable;
			}
		}

		[Category("DataRawTable")]
		public unsafe int DefaultBasicTableRecordPosition
		{
			get
			{
				return Module1.aaj(this.GetImpObj());
			}
			set
			{
				Module1.aal(this.GetImpObj(), value);
			}
		}

		[Category("DataRawTable")]
		public unsafe int CurrentBasicTableRecordPosition
		{
			get
			{
				return Module1.aai(this.GetImpObj());
			}
			set
			{
				Module1.aak(this.GetImpObj(), value);
			}
		}

		public unsafe void ResetDefaultCurrentParameterPositions()
		{
			Module1.aah(this.GetImpObj());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CopyAndAppendRecordToBasicTable(int position)
		{
			// The position goes to native unchecked, and the bool is the native result.
			return Module1.aag(this.GetImpObj(), position);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CopyAndAppendFieldToAllBasicTableRecords(DataField field)
		{
			// field must not be null, because GetImpObj is called on it before the native call.
			// Ownership is not transferred here.
			return Module1.aaf(this.GetImpObj(), field.GetImpObj());
		}

		[Category("DataRawTable")]
		public DataListCollection ConstListSet
		{
			get
			{
				if (m_ConstListSet == null)
				{
					m_ConstListSet = new DataListCollection(this);
				}
				return m_ConstListSet;
			}
		}

		[Category("DataRawTable")]
		public DataFieldCollection ConstSet
		{
			get
			{
				if (m_ConstSet == null)
				{
					// The view is built with ConstSetType; CalculateSet builds its own with
					// CalculateSetType.
					m_ConstSet = new DataFieldCollection(this, DataFieldCollectionType.ConstSetType);
				}
				return m_ConstSet;
			}
		}

		[Category("DataRawTable")]
		public DataFieldCollection CalculateSet
		{
			get
			{
				if (m_CalcSet == null)
				{
					m_CalcSet = new DataFieldCollection(this, DataFieldCollectionType.CalculateSetType);
				}
				return m_CalcSet;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DeleteFieldsByContextAndIndex(Context parameterContext, int parameterIndex)
		{
			return Module1.aad(this.GetImpObj(), parameterContext, parameterIndex);
		}

		public unsafe int GetNextFreeParameterIndex(Context parameterContext)
		{
			return Module1.zs(this.GetImpObj(), parameterContext);
		}

		[Category("DataRawTable")]
		public unsafe int NextFreeViewIndex
		{
			get
			{
				return Module1.zr(this.GetImpObj());
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsParameterUniqueOkToAdd(Context parameterContext, int parameterIndex)
		{
			return Module1.zq(this.GetImpObj(), parameterContext, parameterIndex);
		}
	}
}
