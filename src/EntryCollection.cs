using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;

public sealed class EntryCollection
{
    public List<Entry> Entries = new List<Entry>();

    public int IndexOfEntry(string name)
    {
        for (int index = 0; index < this.Entries.Count; index++)
         {
            // Names match case-insensitively; the first match wins and -1 means no entry has that
            // name.
            if (string.Compare(this.Entries[index].Name, name, true) == 0)
             {
                return index;
            }
        }
        return -1;
    }

    public bool LoadFromXml(XmlNode root)
    {
        try
         {
            // The list is cleared first, so a parse that throws partway returns false with only
            // the entries read before the failure kept.
            this.Entries.Clear();
            // One Entry is reused until a node reads successfully, so a node that fails ReadXml
            // leaves no half-filled entry in the list.
            Entry entry = new Entry();
            foreach (XmlNode node in root.ChildNodes)
             {
                if (node.Name == StringResolver.Lookup(-97440897) && entry.ReadXml(node))
                 {
                    this.Entries.Add(entry);
                    entry = new Entry();
                }
            }
            return true;
        }
        catch
         {
        }
        return false;
    }

    public bool LoadFromFile(string path)
    {
        try
         {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities in the file are never fetched while
            // loading.
            document.XmlResolver = null;
            document.Load(path);
            // Only the document's first child is read as the root; any node placed before the root
            // element would be read instead.
            return this.LoadFromXml(document.FirstChild);
        }
        catch
         {
        }
        return false;
    }

    public void AppendEntries(System.Text.StringBuilder builder)
    {
        foreach (Entry entry in this.Entries)
         {
            builder.Append(StringResolver.Lookup(-97440909));
            entry.WriteXml(builder);
            builder.Append(StringResolver.Lookup(-97440923));
        }
    }

    public bool SaveToFile(string path)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        // Opening text, one wrapped block per entry, then closing text; an empty list still writes
        // a valid shell.
        builder.Append(StringResolver.Lookup(-97440875));
        this.AppendEntries(builder);
        builder.Append(StringResolver.Lookup(-97440891));
        try
         {
            // Write failures are swallowed and reported only through the false result.
            File.WriteAllText(path, builder.ToString(), System.Text.Encoding.UTF8);
            return true;
        }
        catch
         {
        }
        return false;
    }

    public sealed class Entry
    {
        public int Position = 0;
        public string Title = string.Empty;
        public string Name = string.Empty;
        public DateTime Timestamp = DateTime.Now;
    }
}
