/*
 * Tests Atom parsing and persistence. Each test writes an Atom document to a file in its own
 * temporary folder, points an Atom at that file's URI and calls Update. It then checks three
 * things: the parsed fields, whether unread flags carry over a second Update, and whether a
 * FeedInfo list survives an XmlSerializer round trip. xUnit builds a new instance for each test,
 * so the constructor and Dispose give every test a fresh folder and remove it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Automatic_Feed_Downloader;
using Utilities;
using Xunit;

namespace AutomaticFeedDownloader.Tests
{
    public class AtomTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder keeps test instances from sharing or clobbering each other's feed
        /// file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string feedPath;

        public AtomTests()
        {
            Directory.CreateDirectory(folder);
            feedPath = Path.Combine(folder, "feed.xml");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Overwrites feed.xml on every call, so the feed holds only the entries passed in, under
        /// the fixed title "Test Cast".
        /// </summary>
        private Atom UpdatedFeed(params string[] entries)
        {
            File.WriteAllText(feedPath, "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Test Cast</title>" + string.Join("", entries) + "</feed>");
            Atom feed = new Atom(new Uri(feedPath));
            feed.Update();
            return feed;
        }

        /// <summary>
        /// The enclosure href here is relative, so the test expects it resolved against the feed
        /// file's URI.
        /// </summary>
        private const string Episode1 = "<entry><title>Episode 1</title><updated>2026-12-01T10:00:00Z</updated><summary>First</summary>"
            + "<link href=\"http://127.0.0.1/ep1.html\"/><link rel=\"enclosure\" href=\"media/ep1.mp3\"/></entry>";
        /// <summary>
        /// This entry has no enclosure link, only an alternate link.
        /// </summary>
        private const string Notes = "<entry><title>Notes</title><link rel=\"alternate\" href=\"http://127.0.0.1/notes.html\"/></entry>";
        private const string Episode2 = "<entry><title>Episode 2</title><link rel=\"enclosure\" href=\"http://127.0.0.1/ep2.mp3\"/></entry>";

        [Fact]
        public void UpdateReadsTheEntries()
        {
            Atom feed = UpdatedFeed(Episode1, Notes);

            Assert.Equal("Test Cast", feed.Name);
            Assert.Equal(2, feed.Items.Count);
            AtomItem episode = feed.Items[0];
            Assert.Equal("Episode 1", episode.Title);
            Assert.Equal("First", episode.Description);
            // Compared in UTC so the check does not depend on the machine's time zone.
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc), episode.Date.ToUniversalTime());
            Assert.Equal(new Uri("http://127.0.0.1/ep1.html"), episode.Link);
            Assert.Equal(new Uri(new Uri(feedPath), "media/ep1.mp3"), episode.Enclosure);
            Assert.True(episode.Unread);
            Assert.Equal("Notes", feed.Items[1].Title);
            Assert.Equal(new Uri("http://127.0.0.1/notes.html"), feed.Items[1].Link);
            Assert.Null(feed.Items[1].Enclosure);
            // An entry without an enclosure is expected to start read and to stay out of
            // UnreadItemCount.
            Assert.False(feed.Items[1].Unread);
            Assert.Equal(1, feed.UnreadItemCount);
        }

        [Fact]
        public void UpdateAgainKeepsWhatWasDownloaded()
        {
            Atom feed = UpdatedFeed(Episode1);
            feed.Items[0].Unread = false;
            Assert.Equal(0, feed.UnreadItemCount);

            // Appends Episode2 by replacing the closing tag, so Episode1 stays in the file
            // unchanged.
            File.WriteAllText(feedPath, File.ReadAllText(feedPath).Replace("</feed>", Episode2 + "</feed>"));
            feed.Update();

            Assert.Equal(2, feed.Items.Count);
            // The flag set on the old item must survive the second Update, while the new entry
            // arrives unread.
            Assert.False(feed.Items[0].Unread);
            Assert.True(feed.Items[1].Unread);
            Assert.Equal(1, feed.UnreadItemCount);
        }

        [Fact]
        public void FeedListSurvivesTheSettingsFile()
        {
            Atom feed = UpdatedFeed(Episode1, Episode2);
            feed.Items[0].Unread = false;
            List<FeedInfo> feedList = new List<FeedInfo> { new FeedInfo(feed, folder, true, false, string.Empty) };

            // As SaveFeedInfo and LoadFeedInfo do it.
            XmlSerializer xs = new XmlSerializer(feedList.GetType());
            StringWriter settingsFile = new StringWriter();
            xs.Serialize(settingsFile, feedList);
            List<FeedInfo> loaded = (List<FeedInfo>)xs.Deserialize(new StringReader(settingsFile.ToString()));

            FeedInfo info = Assert.Single(loaded);
            // The stored directory is expected to gain a trailing backslash.
            Assert.Equal(folder + "\\", info.saveDirectory);
            Assert.True(info.saveFilesInFeedSubfolder);
            Assert.Equal("Test Cast", info.Feed.Name);
            Assert.Equal(feed.Url, info.Feed.Url);
            Assert.Equal(new Uri("http://127.0.0.1/ep1.html"), info.Feed.Items[0].Link);
            Assert.Equal(feed.Items[0].Enclosure, info.Feed.Items[0].Enclosure);
            Assert.False(info.Feed.Items[0].Unread);
            Assert.True(info.Feed.Items[1].Unread);
            Assert.Equal(1, info.Feed.UnreadItemCount);
        }
    }
}
