/*
 * Steps through a DataRecordCollection by index, fetching each record through the collection's
 * indexer and checking the position against its current Count on every move and every read of
 * Current.
 */
using Autodesk.Aec.Building.ApplicationServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

internal class DataRecordCollectionEnumerator : IEnumerator
{
	private DataRecordCollection m_col;

	private int m_i;

	object IEnumerator.Current
	{
		get
		{
			return Current;
		}
	}

	[Category("DataRecordCollectionEnumerator")]
	public DataRecord Current
	{
		get
		{
			if (m_i >= 0)
			{
				if (m_i < m_col.Count)
				{
					return m_col[m_i];
				}
			}
			throw new InvalidOperationException();
		}
	}

	public DataRecordCollectionEnumerator(DataRecordCollection col)
	{
		m_col = col;
		// -1 places the cursor before the first record. With an empty collection, the first
		// MoveNext tests 0 < 0 and returns false.
		m_i = -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool MoveNext()
	{
		m_i++;
		return m_i < m_col.Count;
	}

	public virtual void Reset()
	{
		m_i = -1;
	}
}
