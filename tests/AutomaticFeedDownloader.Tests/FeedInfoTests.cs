/*
 * Tests how GetFullSavePath builds a download path from the feed name, the subfolder option, the
 * original-name option and files already on disk. Each feed has three items: two marked read and
 * one unread. The unread item is the one passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Automatic_Feed_Downloader;
using Utilities;
using Xunit;

namespace AutomaticFeedDownloader.Tests
{
    /// <summary>
    /// GetFullSavePath as the download queue calls it; its paths use backslashes, so under Mono
    /// these tests need MONO_IOMAP=all.
    /// </summary>
    public class FeedInfoTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FeedInfoTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static AtomItem Item(string enclosure, bool unread)
        {
            // The title is set to the enclosure's file name, so each item is easy to tell apart.
            return new AtomItem { Title = enclosure, Enclosure = new Uri("http://127.0.0.1/media/" + enclosure), Unread = unread };
        }

        private FeedInfo Feed(string name, bool subfolder, bool originalFilename)
        {
            Atom feed = new Atom(new Uri("http://127.0.0.1/feed.xml"));
            feed.Name = name;
            feed.Items = new List<AtomItem> { Item("ep1.mp3", false), Item("ep2.mp3", false), Item("ep3.mp3", true) };
            return new FeedInfo(feed, folder, subfolder, originalFilename, string.Empty);
        }

        [Fact]
        public void SubfolderAndOriginalName()
        {
            // The slash in the feed name is expected to become a dash in the subfolder name.
            // GetFullSavePath is expected to create that subfolder.
            FeedInfo info = Feed("My/Cast", true, true);

            string path = info.GetFullSavePath(info.Feed.Items[2]);

            Assert.Equal(folder + "\\My-Cast\\ep3.mp3", path);
            Assert.True(Directory.Exists(Path.Combine(folder, "My-Cast")));
        }

        [Fact]
        public void WithoutOriginalNameTheFileIsNamedAfterTheFeed()
        {
            FeedInfo info = Feed("Cast", false, false);

            Assert.Equal(folder + "\\Cast", info.GetFullSavePath(info.Feed.Items[2]));
        }

        [Fact]
        public void ANameClashIsPrefixedWithTheDownloadedCount()
        {
            FeedInfo info = Feed("Cast", false, false);
            File.WriteAllText(Path.Combine(folder, "Cast"), "ep1");

            // The file named after the feed already exists, so the name gains the prefix 2, which
            // is the number of items no longer unread.
            Assert.Equal(folder + "\\2Cast", info.GetFullSavePath(info.Feed.Items[2]));
            // The prefixed name is taken too, as when an old entry has left the feed.
            File.WriteAllText(Path.Combine(folder, "2Cast"), "ep2");
            // When the prefixed name is taken as well, another "2" is put in front, giving
            // "22Cast".
            Assert.Equal(folder + "\\22Cast", info.GetFullSavePath(info.Feed.Items[2]));
        }
    }
}
