/*
 * Steps through a DataFieldCollection by index, reading each item through the collection's indexer
 * and checking its current Count on every move and every read of Current.
 */
using Autodesk.Aec.Building.ApplicationServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

internal class DataFieldCollectionEnumerator : IEnumerator
{
	private DataFieldCollection m_col;

	private int m_i;

	object IEnumerator.Current
	{
		get
		{
			return Current;
		}
	}

	[Category("DataFieldCollectionEnumerator")]
	public DataField Current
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

	public DataFieldCollectionEnumerator(DataFieldCollection col)
	{
		m_col = col;
		// Starting m_i at -1 places it before the first item. Current throws
		// InvalidOperationException until MoveNext returns true, and again past the end.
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
