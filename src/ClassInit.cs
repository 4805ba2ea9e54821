using System;
using System.Collections.Generic;
using System.IO;

namespace KeyEvent
{
	/// <summary>
	/// Key/value store behind the language, languages, ini, storage and info files: a ClassTable of
	/// two columns, key and value, saved and loaded in ClassTable's XML format. A key may stand in
	/// several rows; EntryGetNextString walks them in order.
	/// </summary>
	public class ClassInit
	{
		private const int COL_KEY = 0;
		private const int COL_VALUE = 1;

		private ClassTable m_tTable;
		private ClassTable.TAB_SEARCHMODE m_tSearchMode;
		// Row of the value last returned under each key; the row count once none is left.
		private Dictionary<string, int> m_tLastRow;

		/// <summary>
		/// With bCaseSensitive false, keys match whatever their case.
		/// </summary>
		public ClassInit(bool bCaseSensitive, string sCharset)
		{
			m_tTable = new ClassTable(2, 0, sCharset);
			m_tSearchMode = bCaseSensitive ? ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_EXACTCASE : ClassTable.TAB_SEARCHMODE.TAB_SEARCHMODE_NOCASE;
			m_tLastRow = new Dictionary<string, int>(bCaseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
		}

		public void SetCharset(string sCharset)
		{
			m_tTable.SetCharset(sCharset);
		}

		/// <summary>
		/// An empty name, a missing file or one that does not parse gives false and no entries.
		/// </summary>
		public bool LoadFromFile(string sFileName, bool bUseDefaultCharset)
		{
			this.Clear();
			if (!File.Exists(sFileName) || !m_tTable.LoadFromFile(sFileName, bUseDefaultCharset))
			{
				this.Clear();
				return false;
			}
			return true;
		}

		public bool SaveToFile(string sFileName, bool bUseDefaultCharset)
		{
			return m_tTable.SaveToFile(sFileName, bUseDefaultCharset);
		}

		public void Clear()
		{
			m_tTable.EraseTable();
			m_tTable.InitTable(2, 0);
			m_tLastRow.Clear();
		}

		public void EntryAddString(string sKey, string sValue)
		{
			int iRow = m_tTable.GetRows();
			m_tTable.AddRows(1);
			m_tTable.SetValue(COL_KEY, iRow, sKey);
			m_tTable.SetValue(COL_VALUE, iRow, sValue);
		}

		/// <summary>
		/// The first value stored under sKey, else sDefault. Starts a new walk for EntryGetNextString.
		/// </summary>
		public string EntryGetString(string sKey, string sDefault)
		{
			int iRow = this.EntryFind(sKey, 0);
			return iRow < 0 ? sDefault : m_tTable.GetValue(COL_VALUE, iRow);
		}

		/// <summary>
		/// The next value under sKey after the one last returned for it, "" when none is left.
		/// </summary>
		public string EntryGetNextString(string sKey)
		{
			int iLastRow;
			int iRow = this.EntryFind(sKey, m_tLastRow.TryGetValue(sKey, out iLastRow) ? iLastRow + 1 : 0);
			return iRow < 0 ? "" : m_tTable.GetValue(COL_VALUE, iRow);
		}

		private int EntryFind(string sKey, int iStartRow)
		{
			int iRow = m_tTable.FindNextValueInColumn(COL_KEY, iStartRow, sKey, m_tSearchMode);
			m_tLastRow[sKey] = iRow < 0 ? m_tTable.GetRows() : iRow;
			return iRow;
		}
	}
}
