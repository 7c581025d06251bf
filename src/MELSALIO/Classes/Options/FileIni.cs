/*
 * Keeps options in memory as an ordered list of named groups, each an ordered list of name=value
 * items, and converts them to and from INI-style text. FromFile reads UTF-8 lines and hands them
 * to FromStrings, which rebuilds every group; ToFile renders through ToStringBuilder and writes
 * UTF-8. Group and item names match case-insensitively, and the first match wins. The setters
 * create a missing group on demand, and groups without items are neither loaded nor written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MELSALIO.Classes.Options
{
	public class FileIni : FileBase
	{
		/// <summary>
		/// Kept in file order; Find returns the index of the first group whose name matches
		/// case-insensitively, or -1.
		/// </summary>
		private List<Group> Groups = new List<Group>();

		public override int Find(string sName)
		{
			for (int n=0; n<Groups.Count; n++)
				if (string.Compare(Groups[n].Name, sName, true) == 0)
					return n;
			return -1;
		}

		public override string GetValue(string sGroup, string sName, string sDefValue)
		{
			int nPos = Find(sGroup);
			if (nPos < 0)
				return sDefValue;
			return Groups[nPos].GetValue(sName, sDefValue);
		}

		/// <summary>
		/// Returns a new empty list when the group is missing, never null.
		/// </summary>
		public override List<string> GetValues(string sGroup, string sName)
		{
			int nPos = Find(sGroup);
			if (nPos < 0)
				return new List<string>();
			return Groups[nPos].GetValues(sName);
		}

		public override void SetValue(string sGroup, string sName, string sValue)
		{
			int nPos = Find(sGroup);
			if (nPos < 0)
			{
				Group oGroup = new Group();
				oGroup.Name = sGroup;
				// Taking Groups.Count before Add gives the index the new group will occupy.
				nPos = Groups.Count;
				Groups.Add(oGroup);
			}
			Groups[nPos].SetValue(sName, sValue);
		}

		public override void SetValues(string sGroup, string sName, IEnumerable<string> arValues)
		{
			int nPos = Find(sGroup);
			if (nPos < 0)
			{
				Group oGroup = new Group();
				oGroup.Name = sGroup;
				nPos = Groups.Count;
				Groups.Add(oGroup);
			}
			Groups[nPos].SetValues(sName, arValues);
		}


		/// <summary>
		/// Item lines are tested before headers, so "[a=b]" is read as item "[a" = "b]". Lines
		/// before any header go to a group named "". Repeated header names make separate groups,
		/// and Find only ever reaches the first of them. Always returns true.
		/// </summary>
		public bool FromStrings(IEnumerable<string> arValues)
		{
			Groups.Clear();
			Group oGroup = new Group();
			// One Item is reused until a line parses, which works because a failed FromString
			// leaves it unchanged.
			Item oItem = new Item();
			foreach (string sLine in arValues)
			{
				if (string.IsNullOrEmpty(sLine) == true)
					continue;
				if (oItem.FromString(sLine) == true)
				{
					oGroup.Values.Add(oItem);
					oItem = new Item();
				}
				else
				{
					int nOpen = sLine.IndexOf('[');
					int nClose = sLine.IndexOf(']');
					// A header needs '[' before ']': "[Main]" gives nOpen 0 and nClose 5, so
					// Substring(1, 4) is "Main". The sign checks reject a missing '[', where -1
					// would still give a positive difference.
					if ((nClose - nOpen > 0) && (nClose >= 0) && (nOpen >= 0))
					{
						string sGroup = sLine.Substring(nOpen + 1, nClose - nOpen - 1).Trim();
						if (string.IsNullOrEmpty(sGroup) == false)
						{
							// A header after an empty group just renames it, so "[A]", "[B]",
							// "x=1" puts x under B.
							if (oGroup.Values.Count > 0)
							{
								Groups.Add(oGroup);
								oGroup = new Group();
							}
							oGroup.Name = sGroup;
						}
					}
				}
			}
			// Flushes the last group, which no later header has closed.
			if (oGroup.Values.Count > 0)
				Groups.Add(oGroup);
			return true;
		}

		public override bool FromFile(string sPath)
		{
			try
			{
				// Clearing first means a failed or empty read leaves no groups behind.
				Groups.Clear();
				string[] arLines = System.IO.File.ReadAllLines(sPath, Encoding.UTF8);
				if ((arLines == null) || (arLines.Length < 1))
					return false;
				return FromStrings(arLines);
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Appends to whatever the builder already holds.
		/// </summary>
		public override bool ToStringBuilder(StringBuilder oBuilder)
		{
			foreach (Group oGroup in Groups)
				oGroup.ToStringBuilder(oBuilder);
			return true;
		}

		public override bool ToFile(string sPath)
		{
			try
			{
				StringBuilder data = new StringBuilder();
				ToStringBuilder(data);
				System.IO.File.WriteAllText(sPath, data.ToString(), Encoding.UTF8);
				return true;
			}
			catch { }
			return false;
		}





		private class Item
		{
			public string Name = "";
			public string Value = "";

			public Item() { }
			public Item(string sName, string sValue)
			{
				Name = sName;
				Value = sValue;
			}

			/// <summary>
			/// Splits at the first '=', so "a = b=c" gives name "a" and value "b=c". An empty name
			/// or value is rejected, so an item stored with an empty value is written as "key=" and
			/// skipped on the next load.
			/// </summary>
			public bool FromString(string s)
			{
				try
				{
					int nPos = s.IndexOf('=');
					if (nPos < 0) return false;
					string sName = s.Substring(0, nPos).Trim();
					string sValue = s.Substring(nPos + 1).Trim();
					if ((string.IsNullOrEmpty(sName) == true) || (string.IsNullOrEmpty(sValue) == true))
						return false;
					Name = sName;
					Value = sValue;
					return true;
				}
				catch { }
				return false;
			}

			public override string ToString()
			{
				return Name + "=" + Value;
			}
		}

		private class Group
		{
			public string Name = "";
			public List<Item> Values = new List<Item>();

			public int Find(string sName)
			{
				for (int n = 0; n < Values.Count; n++)
					if (string.Compare(Values[n].Name, sName, true) == 0)
						return n;
				return -1;
			}

			public string GetValue(string sName, string sDefValue)
			{
				int nPos = Find(sName);
				if (nPos < 0)
					return sDefValue;
				return Values[nPos].Value;
			}

			/// <summary>
			/// Unlike GetValue, collects every matching item in stored order.
			/// </summary>
			public List<string> GetValues(string sName)
			{
				List<string> values = new List<string>();
				foreach (Item item in Values)
					if (string.Compare(item.Name, sName, true) == 0)
						values.Add(item.Value);
				return values;
			}


			public void SetValue(string sName, string sValue)
			{
				int nPos = Find(sName);
				if (nPos < 0)
				{
					Values.Add(new Item(sName, sValue));
					return;
				}
				Values[nPos].Value = sValue;
			}

			public void SetValues(string sName, IEnumerable<string> arValues)
			{
				// Old entries are removed and the new ones appended at the end, so their position
				// among other items can change.
				RemoveValues(sName);
				foreach (string sValue in arValues)
					Values.Add(new Item(sName, sValue));
			}

			public void RemoveValues(string sName)
			{
				// Runs backwards so RemoveAt does not shift items that are still to be checked.
				for (int n = Values.Count - 1; n >= 0; n--)
					if (string.Compare(sName, Values[n].Name, true) == 0)
						Values.RemoveAt(n);
			}

			public void ToStringBuilder(StringBuilder oBuilder)
			{
				// An empty group writes nothing, not even its header.
				if (Values.Count < 1)
					return;
				oBuilder.AppendLine("[" + Name + "]");
				foreach (Item oItem in Values)
					oBuilder.AppendLine(oItem.ToString());
			}
		}
	}
}
