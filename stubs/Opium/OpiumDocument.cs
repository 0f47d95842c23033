// Заглушка ОПИУМа: документ, прочитанный из текстового файла (формат - в README), с волновыми
// каналами (ACS), их параметрами (PRM) и кривыми (CRV).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace OpiumStandIn
{
	public class OpiumDocument : OpiumLib.Document
	{
		private float empty = -999.25f;
		private Dictionary<string, List<float[]>> acs = new Dictionary<string, List<float[]>>();
		private Dictionary<string, Dictionary<string, double>> prm = new Dictionary<string, Dictionary<string, double>>();
		private Dictionary<string, List<float[]>> crv = new Dictionary<string, List<float[]>>();
		private OpiumSelection selection = new OpiumSelection();

		/// <summary>
		/// Глубина, переданная последним ScrollTo.
		/// </summary>
		public float ScrollDepth;

		/// <summary>
		/// Строки файла: "EMPTY v" - пустое значение; "ACS имя" начинает волновой канал, "PRM имя v"
		/// задает его параметр; "CRV имя" начинает кривую; "глубина v1 v2 ..." - строка текущего
		/// канала (отсчеты) или кривой (одно значение); "#" - комментарий.
		/// </summary>
		public static OpiumDocument Open(string path)
		{
			OpiumDocument doc = new OpiumDocument();
			List<float[]> rows = null;
			string channel = null;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				int space = line.IndexOf(' ');
				string word = space < 0 ? line : line.Substring(0, space);
				string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
				switch (word)
				{
					case "EMPTY":
						doc.empty = Number(rest);
						break;
					case "ACS":
						channel = rest;
						rows = doc.acs[rest] = new List<float[]>();
						doc.prm[rest] = new Dictionary<string, double>();
						break;
					case "PRM":
						int last = rest.LastIndexOf(' ');
						doc.prm[channel][rest.Substring(0, last)] = Number(rest.Substring(last + 1));
						break;
					case "CRV":
						rows = doc.crv[rest] = new List<float[]>();
						break;
					default:
						rows.Add(line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray());
						break;
				}
			}
			return doc;
		}

		private static float Number(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Строки таблицы - в массив [строка, столбец] с нижними границами 1, как отдает ОПИУМ.
		/// </summary>
		private static Array ToArray(List<float[]> rows)
		{
			Array a = Array.CreateInstance(typeof(float), new int[] { rows.Count, rows[0].Length }, new int[] { 1, 1 });
			for (int i = 0; i < rows.Count; i++)
				for (int j = 0; j < rows[i].Length; j++)
					a.SetValue(rows[i][j], i + 1, j + 1);
			return a;
		}

		private static List<float[]> Find(Dictionary<string, List<float[]>> table, string name)
		{
			List<float[]> rows;
			if (!table.TryGetValue(name, out rows))
				throw new COMException("В документе нет '" + name + "'", unchecked((int)0x80004005));
			return rows;
		}

		private static object Names(Dictionary<string, List<float[]>> table)
		{
			return table.Count == 0 ? null : table.Keys.ToArray();
		}

		public double Empty()
		{
			return this.empty;
		}

		public object ACSNamesList()
		{
			return Names(this.acs);
		}

		public object CRVNamesList()
		{
			return Names(this.crv);
		}

		public object ACSGet(string name)
		{
			return ToArray(Find(this.acs, name));
		}

		public object CRVGet(string name)
		{
			return ToArray(Find(this.crv, name));
		}

		public void CRVPut(string name, ref object data)
		{
			Array a = (Array)data;
			List<float[]> rows = new List<float[]>();
			for (int i = a.GetLowerBound(0); i <= a.GetUpperBound(0); i++)
				rows.Add(new float[] { (float)a.GetValue(i, a.GetLowerBound(1)), (float)a.GetValue(i, a.GetLowerBound(1) + 1) });
			this.crv[name] = rows;
		}

		public double PRMACSGet(string acs, string prm)
		{
			Find(this.acs, acs);
			double value;
			if (!this.prm[acs].TryGetValue(prm, out value))
				throw new COMException("У '" + acs + "' нет параметра '" + prm + "'", unchecked((int)0x80004005));
			return value;
		}

		public OpiumLib.Selection Selection
		{
			get { return this.selection; }
		}

		public void Redraw()
		{
		}

		public void ScrollTo(ref float depth)
		{
			this.ScrollDepth = depth;
		}
	}

	public class OpiumSelection : OpiumLib.Selection
	{
		public float StartDepth { get; set; }
		public float StopDepth { get; set; }
		public int Enable { get; set; }
	}
}
