/*
 * Steps through a DataPartLookupCollection by index, fetching each lookup through the collection's
 * indexer and comparing the position against its current Count on every move and every read.
 */
using Autodesk.Aec.Building.ApplicationServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

internal class DataPartLookupCollectionEnumerator : IEnumerator
{
	private DataPartLookupCollection m_col;

	private int m_i;

	object IEnumerator.Current
	{
		get
		{
			return Current;
		}
	}

	[Category("DataPartLookupCollectionEnumerator")]
	public DataPartLookup Current
	{
		get
		{
			// Current is read from the collection on each access, so it reflects the collection's
			// state at that moment. Out of range, including before the first move, it throws
			// InvalidOperationException.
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

	public DataPartLookupCollectionEnumerator(DataPartLookupCollection col)
	{
		m_col = col;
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
