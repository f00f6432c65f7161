/*
 * Steps through a DataListCollection by index, reading each list through the collection's indexer
 * and rechecking the collection's current Count on every move and every read of Current.
 */
using Autodesk.Aec.Building.ApplicationServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

internal class DataListCollectionEnumerator : IEnumerator
{
	private DataListCollection m_col;

	private int m_i;

	object IEnumerator.Current
	{
		get
		{
			return Current;
		}
	}

	[Category("DataListCollectionEnumerator")]
	public DataList Current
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

	public DataListCollectionEnumerator(DataListCollection col)
	{
		m_col = col;
		m_i = -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool MoveNext()
	{
		// m_i keeps rising past the end, so each further MoveNext still returns false until Reset
		// sets it back to -1.
		m_i++;
		return m_i < m_col.Count;
	}

	public virtual void Reset()
	{
		m_i = -1;
	}
}
