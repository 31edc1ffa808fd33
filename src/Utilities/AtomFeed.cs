using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Utilities
{
    /// <summary>
    /// Members expected of a single feed entry. Unread is what the queue treats as not yet
    /// downloaded.
    /// </summary>
    internal interface IFeedItem
    {
        string Title { get; set; }
        Uri Link { get; set; }
        DateTime Date { get; set; }
        string Description { get; set; }
        Uri Enclosure { get; set; }
        Boolean Unread { get; set; }
    }

    /// <summary>
    /// Members expected of a feed. UnreadItemCount is read together with Items.Count to build save
    /// names.
    /// </summary>
    internal interface IRSSFeed
    {
        string Name { get; set; }
        Uri Url { get; set; }
        List<AtomItem> Items { get; set; }
        int UnreadItemCount { get; set; }
    }

    /// <summary>
    /// An Atom 1.0 feed. XmlSerializer cannot write System.Uri, so the Uri properties are left
    /// out of the XML and travel as strings through the *String properties beside them.
    /// </summary>
    public class Atom : IRSSFeed
    {
        private static readonly XNamespace atomNamespace = "http://www.w3.org/2005/Atom";

        public string Name { get; set; }
        [XmlIgnore]
        public Uri Url { get; set; }
        public string UrlString
        {
            get { return ToText(Url); }
            set { Url = ToUri(value); }
        }
        public List<AtomItem> Items { get; set; }

        /// <summary>
        /// Counted when read, so it drops as soon as an item is marked read.
        /// </summary>
        public int UnreadItemCount
        {
            get { return Items.Count(item => item.Unread); }
        }

        int IRSSFeed.UnreadItemCount
        {
            get { return UnreadItemCount; }
            set { throw new NotSupportedException("UnreadItemCount is counted from the items."); }
        }

        /// <summary>
        /// Needed by XmlSerializer.
        /// </summary>
        public Atom()
        {
            Items = new List<AtomItem>();
        }

        public Atom(Uri Url) : this()
        {
            this.Url = Url;
        }

        /// <summary>
        /// Fetches the document at Url (http:// or file://) and replaces Items with its entries.
        /// An entry whose enclosure is already held keeps that item's Unread flag; a new one is
        /// unread only if it has an enclosure to download. Errors go to the caller.
        /// </summary>
        public void Update()
        {
            XElement feed = XDocument.Load(Url.AbsoluteUri).Root;
            Name = (string)feed.Element(atomNamespace + "title");
            List<AtomItem> entries = new List<AtomItem>();
            foreach (XElement entry in feed.Elements(atomNamespace + "entry"))
            {
                AtomItem item = new AtomItem();
                item.Title = (string)entry.Element(atomNamespace + "title");
                item.Link = GetLink(entry, "alternate");
                item.Date = (DateTime?)entry.Element(atomNamespace + "updated") ?? DateTime.MinValue;
                item.Description = (string)entry.Element(atomNamespace + "summary");
                item.Enclosure = GetLink(entry, "enclosure");
                AtomItem held = Items.Find(old => item.Enclosure != null && item.Enclosure.Equals(old.Enclosure));
                item.Unread = held != null ? held.Unread : item.Enclosure != null;
                entries.Add(item);
            }
            Items = entries;
        }

        /// <summary>
        /// The href of the entry's first link with this rel (a link without rel is "alternate"),
        /// resolved against Url; null if there is none.
        /// </summary>
        private Uri GetLink(XElement entry, string rel)
        {
            XElement link = entry.Elements(atomNamespace + "link").FirstOrDefault(l => ((string)l.Attribute("rel") ?? "alternate") == rel);
            return link == null ? null : new Uri(Url, (string)link.Attribute("href"));
        }

        internal static string ToText(Uri uri)
        {
            return uri == null ? null : uri.OriginalString;
        }

        internal static Uri ToUri(string text)
        {
            return text == null ? null : new Uri(text);
        }
    }

    public class AtomItem : IFeedItem
    {
        public string Title { get; set; }
        [XmlIgnore]
        public Uri Link { get; set; }
        public string LinkString
        {
            get { return Atom.ToText(Link); }
            set { Link = Atom.ToUri(value); }
        }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        [XmlIgnore]
        public Uri Enclosure { get; set; }
        public string EnclosureString
        {
            get { return Atom.ToText(Enclosure); }
            set { Enclosure = Atom.ToUri(value); }
        }
        public Boolean Unread { get; set; }
    }

}
