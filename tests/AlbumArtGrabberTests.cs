/*
 * Checks AlbumArtGrabber against a cover folder named by AMAZON_ECS_COVERS, whose files are
 * matched as "Artist - Album". A cover over 50 KB comes back as a 200 by 200 JPEG, and a second
 * grabber gets the same bytes from the shared cache. An unset folder or an unmatched name returns
 * false and leaves nothing cached.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DareMusicFixer.Tests
{
	public class AlbumArtGrabberTests
	{
		[Fact]
		public void LargeCoversAreRedrawnAt200AndCached()
		{
			TextBox log = TestFiles.NewLog();
			string covers = TestFiles.Folder();
			Environment.SetEnvironmentVariable("AMAZON_ECS_COVERS", covers);
			string path = Path.Combine(covers, "Big Artist - Big Album.jpg");
			// This makes sure the cover really is over 50 KB before the large-cover path is
			// tested.
			Assert.True(TestFiles.Cover(path, 300).Length > 50 * 1024);

			AlbumArtGrabber grabber = new AlbumArtGrabber();
			Assert.True(grabber.GrabCover("Big Artist", "Big Album"));
			using (Image image = ImageHelpers.ByteArrayToImage(grabber.Image))
			{
				Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
				Assert.Equal(new Size(200, 200), image.Size);
			}

			// The cache is shared by every grabber, so the catalogue is no longer needed.
			File.Delete(path);
			AlbumArtGrabber second = new AlbumArtGrabber();
			Assert.True(second.GrabCover("Big Artist", "Big Album"));
			// Equal bytes show that the second grabber got the redrawn cover and not the deleted
			// file.
			Assert.Equal(grabber.Image, second.Image);
			Assert.Contains("Found image in cache", log.Text);
		}

		[Fact]
		public void MissesAndErrorsReturnFalseAndAreNotCached()
		{
			TextBox log = TestFiles.NewLog();
			string covers = TestFiles.Folder();
			AlbumArtGrabber grabber = new AlbumArtGrabber();

			Environment.SetEnvironmentVariable("AMAZON_ECS_COVERS", null);
			// With the variable unset, ItemSearch throws; GrabCover returns false and logs the
			// message, which names the variable.
			Assert.False(grabber.GrabCover("Miss Artist", "Miss Album"));
			Assert.Contains("AMAZON_ECS_COVERS", log.Text);

			Environment.SetEnvironmentVariable("AMAZON_ECS_COVERS", covers);
			Assert.False(grabber.GrabCover("Miss Artist", "Miss Album"));
			Assert.Null(grabber.Image);

			// A small cover comes back as it was downloaded, case ignored in its name.
			byte[] cover = TestFiles.Cover(Path.Combine(covers, "miss artist - miss album.png"), 10);
			// This grab would fail if either earlier miss had been cached.
			Assert.True(grabber.GrabCover("Miss Artist", "Miss Album"));
			Assert.Equal(cover, grabber.Image);
		}
	}
}
