/*
 * Tests DareMp3Tag on copies of the silent mp3, which TestFiles tags with a performer, an album,
 * the title "Title of <name>", track 7 and the comment "old comment". The tests check what loading
 * reads and logs, the fall back to album artists, and that a missing or unreadable file leaves
 * TagLibFile null. They also check that Save strips the old tags and writes only when a value
 * changed or ForceWrite is set.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DareMusicFixer.Tests
{
	public class DareMp3TagTests
	{
		[Fact]
		public void LoadReadsTheTagAndLogsIt()
		{
			TextBox log = TestFiles.NewLog();
			string folder = TestFiles.Folder();
			byte[] cover = TestFiles.Cover(null, 30);
			string file = TestFiles.Mp3(folder, "song.mp3", "Load Artist", "Load Album", cover);

			DareMp3Tag tag = new DareMp3Tag(file);

			Assert.Equal("Load Artist", tag.Artist);
			Assert.Equal("Load Album", tag.Album);
			Assert.Equal("Title of song.mp3", tag.Title);
			// TestFiles.Mp3 sets track 7 on every file.
			Assert.Equal(7u, tag.Track);
			Assert.Equal(cover, tag.Image);
			Assert.True(tag.IsValid);
			Assert.Contains("File: " + file, log.Text);
			Assert.Contains("Artist: Load Artist", log.Text);
			Assert.Contains("Width: 30 Height: 30", log.Text);

			// A tag without an album, which TagLib reads as null, is incomplete.
			string noAlbum = TestFiles.Mp3(folder, "no album.mp3", "Load Artist", null, cover);
			Assert.False(new DareMp3Tag(noAlbum).IsValid);
		}

		[Fact]
		public void LoadFallsBackToAlbumArtistsAndSurvivesBadFiles()
		{
			TextBox log = TestFiles.NewLog();
			string folder = TestFiles.Folder();
			string file = TestFiles.Mp3(folder, "song.mp3", "Performer", "Album");
			using (TagLib.File tagFile = TagLib.File.Create(file))
			{
				// With no performers left, the artist can only come from AlbumArtists.
				tagFile.Tag.Performers = new string[0];
				tagFile.Tag.AlbumArtists = new string[] { "Album Artist" };
				tagFile.Save();
			}
			Assert.Equal("Album Artist", new DareMp3Tag(file).Artist);

			// A missing path and a text file both give a null TagLibFile instead of an exception.
			Assert.Null(new DareMp3Tag(Path.Combine(folder, "missing.mp3")).TagLibFile);

			string bad = Path.Combine(folder, "bad.mp3");
			File.WriteAllText(bad, "not an mp3");
			Assert.Null(new DareMp3Tag(bad).TagLibFile);
			Assert.Contains("Problem with mp3.", log.Text);
		}

		[Fact]
		public void SaveWritesChangesOnBareAudio()
		{
			TextBox log = TestFiles.NewLog();
			string file = TestFiles.Mp3(TestFiles.Folder(), "song.mp3", "Save Artist", "Save Album");

			DareMp3Tag tag = new DareMp3Tag(file);
			tag.Title = "New Title";
			tag.Save();

			TagLib.File saved = TagLib.File.Create(file);
			Assert.Equal("New Title", saved.Tag.Title);
			// The artist was never changed, yet it survives because Save writes it again.
			Assert.Equal("Save Artist", saved.Tag.JoinedPerformers);
			// The old tags were stripped, so what Save doesn't write is gone.
			Assert.Null(saved.Tag.Comment);
			Assert.Contains("Saving Tags", log.Text);
		}

		[Fact]
		public void SaveRewritesAnUnchangedTagOnlyWhenForced()
		{
			TextBox log = TestFiles.NewLog();
			string file = TestFiles.Mp3(TestFiles.Folder(), "song.mp3", "Force Artist", "Force Album");
			byte[] before = File.ReadAllBytes(file);

			DareMp3Tag tag = new DareMp3Tag(file);
			// A freshly loaded tag equals the values it was read with, so the file's bytes stay
			// the same.
			tag.Save();
			Assert.Contains("No changes made, tag doesn't need to be saved.", log.Text);
			Assert.Equal(before, File.ReadAllBytes(file));

			tag.ForceWrite = true;
			tag.Save();
			Assert.Contains("Saving Tags", log.Text);
			// The comment is gone, which shows that the forced save rewrote the tags.
			Assert.Null(TagLib.File.Create(file).Tag.Comment);
		}
	}
}
