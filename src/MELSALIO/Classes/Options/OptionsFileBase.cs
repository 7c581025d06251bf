/*
 * Keeps options as named groups of name/value items in memory, and reads or writes them as XML
 * under an Options element. FileBase supplies do-nothing defaults: no match, the given default,
 * empty lists or false. FileXml overrides these with a list of Group objects, each holding a list
 * of Item entries. Group and item names are matched ignoring case, and single-value lookups take
 * the first match, while GetValues and SetValues act on every item that shares a name. FromFile
 * replaces the whole in-memory state, and ToFile builds the text through ToStringBuilder before
 * writing it.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;

namespace MELSALIO.Classes.Options
{
    /// <summary>
    /// Each member returns a neutral result, so a FileBase can be used with no file behind it;
    /// FileXml overrides every one of them.
    /// </summary>
    public class FileBase
    {
        public virtual int Find(string sName)
        {
            return -1;
        }

        public virtual string GetValue(string sGroup, string sName, string sDefValue)
        {
            return sDefValue;
        }

        public virtual List<string> GetValues(string sGroup, string sName)
        {
            return new List<string>();
        }

        public virtual void SetValue(string sGroup, string sName, string sValue)
        {
        }

        public virtual void SetValues(string sGroup, string sName, IEnumerable<string> arValues)
        {
        }

        public virtual bool FromFile(string sPath)
        {
            return false;
        }

        public virtual bool ToStringBuilder(StringBuilder oBuilder)
        {
            return false;
        }

        public virtual bool ToFile(string sPath)
        {
            return false;
        }
    }

    public class FileXml : FileBase
    {
        /// <summary>
        /// Groups are kept in the order they were first set or read. SetValue and SetValues look a
        /// name up before adding a group, but FromXmlNode adds one group per child node, so a
        /// loaded file can hold repeated group names.
        /// </summary>
        List<Group> Groups = new List<Group>();

        // Item

        class Item
        {
            public string Name = "";
            public string Value = "";

            public Item()
            {
            }

            public Item(string sName, string sValue)
            {
                Name = sName;
                Value = sValue;
            }

            /// <summary>
            /// Name and text are both trimmed. A node with an empty name or empty text is rejected
            /// without changing this item, so an entry such as &lt;Path&gt; &lt;/Path&gt; is
            /// dropped on load; exceptions also give false.
            /// </summary>
            public bool FromXmlNode(XmlNode oNode)
            {
                try
                {
                    string sName = oNode.Name.Trim();
                    string sValue = oNode.InnerText.Trim();
                    if (string.IsNullOrEmpty(sName) || string.IsNullOrEmpty(sValue))
                    {
                        return false;
                    }
                    Name = sName;
                    Value = sValue;
                    return true;
                }
                catch
                {
                }
                return false;
            }

            public override string ToString()
            {
                // The value is escaped so it can be read back: "a<b" is written as "a&lt;b" and
                // returns as "a<b", because FromXmlNode reads InnerText.
                return "<" + Name + ">" + System.Security.SecurityElement.Escape(Value) + "</" + Name + ">";
            }
        }

        // Group

        class Group
        {
            public string Name = "";
            public List<Item> Values = new List<Item>();

            /// <summary>
            /// Returns the index of the first item whose name matches ignoring case, or -1.
            /// GetValue and SetValue therefore only ever see the first of several items with the
            /// same name.
            /// </summary>
            public int Find(string sName)
            {
                for (int i = 0; i < Values.Count; i++)
                {
                    if (0 == string.Compare(Values[i].Name, sName, true))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public string GetValue(string sName, string sDefValue)
            {
                int nIndex = Find(sName);
                if (nIndex < 0)
                {
                    return sDefValue;
                }
                return Values[nIndex].Value;
            }

            /// <summary>
            /// Collects every matching item in stored order; no match gives an empty list, never
            /// null.
            /// </summary>
            public List<string> GetValues(string sName)
            {
                List<string> arOut = new List<string>();
                for (int i = 0; i < Values.Count; i++)
                {
                    if (0 == string.Compare(Values[i].Name, sName, true))
                    {
                        arOut.Add(Values[i].Value);
                    }
                }
                return arOut;
            }

            /// <summary>
            /// Overwrites the first matching item in place, keeping its position, or appends a new
            /// item; any later duplicates keep their old values.
            /// </summary>
            public void SetValue(string sName, string sValue)
            {
                int nIndex = Find(sName);
                if (nIndex < 0)
                {
                    Values.Add(new Item(sName, sValue));
                }
                else
                {
                    Values[nIndex].Value = sValue;
                }
            }

            /// <summary>
            /// Replaces rather than merges. Example: items Path=x, Size=1 with SetValues("Path",
            /// {"a","b"}) become Size=1, Path=a, Path=b. An empty sequence just deletes the name.
            /// </summary>
            public void SetValues(string sName, IEnumerable<string> arValues)
            {
                RemoveValues(sName);
                foreach (string sValue in arValues)
                {
                    Values.Add(new Item(sName, sValue));
                }
            }

            public void RemoveValues(string sName)
            {
                // Walks backwards so that RemoveAt cannot shift an unvisited item into the index
                // that was just checked.
                for (int i = Values.Count - 1; i >= 0; i--)
                {
                    if (0 == string.Compare(sName, Values[i].Name, true))
                    {
                        Values.RemoveAt(i);
                    }
                }
            }

            public void ToStringBuilder(StringBuilder oBuilder)
            {
                // A group with no items writes nothing at all, so it disappears on the next save
                // and load.
                if (Values.Count < 1)
                {
                    return;
                }
                oBuilder.AppendLine("<" + Name + ">");
                for (int i = 0; i < Values.Count; i++)
                {
                    oBuilder.AppendLine(Values[i].ToString());
                }
                oBuilder.AppendLine("</" + Name + ">");
            }
        } // class Group

        // FileXml

        public override int Find(string sName)
        {
            // Matches group names ignoring case and returns the first match, or -1.
            for (int i = 0; i < Groups.Count; i++)
            {
                if (0 == string.Compare(Groups[i].Name, sName, true))
                {
                    return i;
                }
            }
            return -1;
        }

        public override string GetValue(string sGroup, string sName, string sDefValue)
        {
            // A missing group and a missing item both yield sDefValue.
            int nIndex = Find(sGroup);
            if (nIndex < 0)
            {
                return sDefValue;
            }
            return Groups[nIndex].GetValue(sName, sDefValue);
        }

        public override List<string> GetValues(string sGroup, string sName)
        {
            int nIndex = Find(sGroup);
            if (nIndex < 0)
            {
                return new List<string>();
            }
            return Groups[nIndex].GetValues(sName);
        }

        public override void SetValue(string sGroup, string sName, string sValue)
        {
            // A missing group is created first. nIndex is read as Groups.Count before the Add,
            // which is exactly the index the new group lands at.
            int nIndex = Find(sGroup);
            if( nIndex < 0 )
            {
                Group oGroup = new Group();
                oGroup.Name = sGroup;
                nIndex = Groups.Count;
                Groups.Add(oGroup);
            }
            Groups[nIndex].SetValue(sName,sValue);
        }

        public override void SetValues(string sGroup, string sName, IEnumerable<string> arValues)
        {
            int nIndex = Find(sGroup);
            if (nIndex < 0)
            {
                Group oGroup = new Group();
                oGroup.Name = sGroup;
                nIndex = Groups.Count;
                Groups.Add(oGroup);
            }
            Groups[nIndex].SetValues(sName, arValues);
        }

        /// <summary>
        /// Each child of the given node becomes a group named after that child, and the child's own
        /// children become its items. oItem is replaced only after a successful parse, because a
        /// rejected node leaves it untouched and it can be reused. Always returns true.
        /// </summary>
        public bool FromXmlNode(XmlNode oNode)
        {
            Groups.Clear();
            foreach (XmlNode oGroupNode in oNode.ChildNodes)
            {
                Group oGroup = new Group();
                Item oItem = new Item();
                foreach (XmlNode oItemNode in oGroupNode.ChildNodes)
                {
                    if (oItem.FromXmlNode(oItemNode))
                    {
                        oGroup.Values.Add(oItem);
                        oItem = new Item();
                    }
                }
                oGroup.Name = oGroupNode.Name;
                Groups.Add(oGroup);
            }
            return true;
        }

        public override bool FromFile(string sPath)
        {
            try
            {
                // Groups is cleared first, so a missing file, malformed XML or a file with no
                // Options element leaves the object empty and returns false.
                Groups.Clear();
                XmlDocument oDoc = new XmlDocument();
                // With a null resolver, Load does not fetch external DTDs or entities.
                oDoc.XmlResolver = null;
                oDoc.Load(sPath);
                // GetElementsByTagName searches the whole document, so the first Options element
                // in document order is used even if it is not the root.
                XmlNodeList oGroupList = oDoc.GetElementsByTagName("Options");
                if (null == oGroupList || oGroupList.Count < 1)
                {
                    return false;
                }
                return FromXmlNode(oGroupList[0]);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Values are escaped as they are written; names are written as they are.
        /// </summary>
        public override bool ToStringBuilder(StringBuilder oBuilder)
        {
            // Appends to the caller's builder without clearing it, and always returns true.
            oBuilder.AppendLine("<Options>");
            foreach (Group oGroup in Groups)
            {
                oGroup.ToStringBuilder(oBuilder);
            }
            oBuilder.AppendLine("</Options>");
            return true;
        }

        public override bool ToFile(string sPath)
        {
            try
            {
                StringBuilder oBuilder = new StringBuilder();
                ToStringBuilder(oBuilder);
                // No XML declaration is written. Encoding.UTF8 adds a byte order mark, which
                // XmlDocument.Load accepts. Any write error, such as a missing directory, returns
                // false instead of throwing.
                File.WriteAllText(sPath, oBuilder.ToString(), Encoding.UTF8);
                return true;
            }
            catch
            {
            }
            return false;
        }
    }
}
