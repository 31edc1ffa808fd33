using System;
using System.Collections.Generic;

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

}
