using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DareMusicFixer;
using Xunit;

// Log and the cover cache are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DareMusicFixer.Tests
{
	/// <summary>
	/// Makes the files the tests work on: tagged copies of data/silence.mp3 and cover images.
	/// </summary>
	static class TestFiles
	{
		public static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "dmf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// A new Log over a text box of its own, whose text the test reads.
		/// </summary>
		public static TextBox NewLog()
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			new Log(box);
			return box;
		}

		public static string Mp3(string folder, string name, string artist, string album, byte[] picture = null)
		{
			string file = Path.Combine(folder, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "silence.mp3"), file);
			using (TagLib.File tagFile = TagLib.File.Create(file))
			{
				tagFile.Tag.Performers = new string[] { artist };
				tagFile.Tag.Album = album;
				tagFile.Tag.Title = "Title of " + name;
				tagFile.Tag.Track = 7;
				tagFile.Tag.Comment = "old comment";
				if (picture != null)
				{
					tagFile.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(picture)) };
				}
				tagFile.Save();
			}
			return file;
		}

		/// <summary>
		/// A square cover, noisy so that a large one stays large, with its DPI set: JPEG when path
		/// ends in .jpg, else PNG. Returns its bytes, and writes them to path unless path is null.
		/// </summary>
		public static byte[] Cover(string path, int size)
		{
			Random random = new Random(size);
			using (Bitmap bitmap = new Bitmap(size, size))
			using (MemoryStream ms = new MemoryStream())
			{
				bitmap.SetResolution(96, 96);
				for (int x = 0; x < size; x++)
				{
					for (int y = 0; y < size; y++)
					{
						bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
					}
				}
				bitmap.Save(ms, path != null && path.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
				byte[] bytes = ms.ToArray();
				if (path != null)
				{
					File.WriteAllBytes(path, bytes);
				}
				return bytes;
			}
		}
	}
}
