using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Sorts a ListView by the column whose header is clicked, each column with its own comparer
	/// type (ListViewTextSort or one derived from it); a second click on the same column reverses
	/// the order. A new manager on the same list takes the place of the one before it.
	/// </summary>
	public class ListViewSortManager
	{
		private static ConditionalWeakTable<ListView, ListViewSortManager> managers = new ConditionalWeakTable<ListView, ListViewSortManager>();

		private ListView m_list;
		private Type[] m_comparers;
		private int m_column;
		private SortOrder m_sortOrder;

		public ListViewSortManager(ListView list, Type[] comparers, int column, SortOrder order)
		{
			m_list = list;
			m_comparers = comparers;
			ListViewSortManager old;
			if(managers.TryGetValue(list, out old))
			{
				list.ColumnClick -= new ColumnClickEventHandler(old.ColumnClick);
				list.HandleCreated -= new EventHandler(old.HandleCreated);
				managers.Remove(list);
			}
			managers.Add(list, this);
			list.ColumnClick += new ColumnClickEventHandler(ColumnClick);
			// A list sorts only once it has its window, so the order is applied again then.
			list.HandleCreated += new EventHandler(HandleCreated);
			Sort(column, order);
		}

		private void HandleCreated(object sender, EventArgs e)
		{
			if(m_sortOrder != SortOrder.None)m_list.Sort();
		}

		private void ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if(e.Column == m_column && m_sortOrder == SortOrder.Ascending)Sort(e.Column, SortOrder.Descending);
			else Sort(e.Column, SortOrder.Ascending);
		}

		private void Sort(int column, SortOrder order)
		{
			m_column = column;
			m_sortOrder = order;
			if(order == SortOrder.None)
			{
				// No order: the rows stay as they are added.
				m_list.ListViewItemSorter = null;
				m_list.Sorting = SortOrder.None;
				return;
			}
			Type comparer = column < m_comparers.Length ? m_comparers[column] : typeof(ListViewTextSort);
			m_list.ListViewItemSorter = (IComparer)Activator.CreateInstance(comparer, new object[] { column, order == SortOrder.Ascending });
			m_list.Sort();
		}
	}
}
