/*
 * Drives Form1 end to end. RunFix fills in the folder, clicks Fix, and pumps window messages while
 * the background thread works, because each tag is saved through Invoke on the window's thread.
 * One test has a top-level mp3 with no catalogue match and a subfolder mp3 whose cover is in the
 * catalogue. The other runs on an empty folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DareMusicFixer.Tests
{
	public class Form1Tests
	{
		/// <summary>
		/// Sets the folder and clicks Fix as a user would, then pumps the window's messages until Fix
		/// is enabled again.
		/// </summary>
		private static string RunFix(Form1 form, string folder)
		{
			form.Show();
			form.Controls["folderTextBox"].Text = folder;
			Button fix = (Button)form.Controls["fixButton"];
			fix.PerformClick();

			Stopwatch watch = Stopwatch.StartNew();
			// Without DoEvents, the worker's Invoke calls would never run and Fix would stay
			// disabled; the 60-second limit keeps a stuck run from hanging the test.
			while (!fix.Enabled && watch.Elapsed < TimeSpan.FromSeconds(60))
			{
				Application.DoEvents();
			}
			// This fails when the run did not finish within the limit.
			Assert.True(fix.Enabled);
			return form.Controls["logTextBox"].Text;
		}

		[Fact]
		public void FixEmbedsFoundCoversAndLogsMisses()
		{
			string music = TestFiles.Folder();
			string covers = TestFiles.Folder();
			Environment.SetEnvironmentVariable("AMAZON_ECS_COVERS", covers);
			byte[] cover = TestFiles.Cover(Path.Combine(covers, "Form Artist - Form Album.png"), 20);
			string missing = TestFiles.Mp3(music, "a.mp3", "Form Nobody", "Form Nothing");
			// The subfolder checks that Fix searches every directory below the chosen one.
			string found = TestFiles.Mp3(Directory.CreateDirectory(Path.Combine(music, "sub")).FullName, "b.mp3", "Form Artist", "Form Album");

			using (Form1 form = new Form1())
			{
				string log = RunFix(form, music);

				Assert.Contains("File: " + missing, log);
				Assert.Contains("File: " + found, log);
				// a.mp3 finds no cover, so its tag is unchanged and Save skips it.
				Assert.Contains("No changes made, tag doesn't need to be saved.", log);
				Assert.Contains("Image Added to cache.", log);
				Assert.Empty(TagLib.File.Create(missing).Tag.Pictures);
				Assert.Equal(cover, TagLib.File.Create(found).Tag.Pictures[0].Data.Data);
				// The last file saved is the one with the cover.
				Assert.Equal(20, ((PictureBox)form.Controls["coverPictureBox"]).Image.Width);
			}
		}

		[Fact]
		public void FixOnAFolderWithoutMp3sSaysSoAndRunsNothing()
		{
			using (Form1 form = new Form1())
			{
				// Fix returns before it disables itself, so RunFix's loop ends at once.
				Assert.Contains("No mp3 files found", RunFix(form, TestFiles.Folder()));
			}
		}
	}
}
