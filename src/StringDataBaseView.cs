using System;
using System.Collections.Generic;
using SolvoVik.Utilities.GoogleData;

/// <summary>
/// Texts by key, one table a language. Each table holds its language's name under the key "LocKey".
/// </summary>
public class StringDataBaseView : GoogleDataBase<Dictionary<string, string>>
{
	/// <summary>
	/// Reads a tab-separated sheet: the first column holds the keys, every other column is a
	/// language and becomes one table. The header row's first cell is "LocKey", so each table gets
	/// its column's name under that key. An empty cell leaves the key out of that language.
	/// </summary>
	public void LoadColumns(string sheet)
	{
		datas.Clear();
		if (null == sheet)
		{
			return;
		}

		string[] rows = sheet.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < rows.Length; i++)
		{
			string[] cells = rows[i].Split('\t');
			for (int column = 1; column < cells.Length; column++)
			{
				while (datas.Count < column)
				{
					datas.Add(new Dictionary<string, string>());
				}
				if (!string.IsNullOrEmpty(cells[column]))
				{
					datas[column - 1][cells[0]] = cells[column];
				}
			}
		}
	}
}
