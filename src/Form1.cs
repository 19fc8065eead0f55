using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DareMusicFixer
{
	/// <summary>
	/// Main window: picks a folder and fixes the tag of every mp3 in it on a background thread.
	/// </summary>
	public partial class Form1 : Form
	{
		/// <summary>
		/// Raised on the window's thread for each tag that is ready to be saved.
		/// </summary>
		private event SaveHandler Saving;

		public Form1()
		{
			InitializeComponent();

			// Log needs the text box, so it is created after InitializeComponent.
			new Log(logTextBox);

			Saving += new SaveHandler(SaveTag);
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = folderTextBox.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					folderTextBox.Text = dialog.SelectedPath;
				}
			}
		}

		private void fixButton_Click(object sender, EventArgs e)
		{
			Log.Clear();

			string folder = folderTextBox.Text;
			string[] files = new string[0];
			if (Directory.Exists(folder))
			{
				files = Directory.GetFiles(folder, "*.mp3", SearchOption.AllDirectories);
			}

			if (files.Length == 0)
			{
				Log.WriteLine("No mp3 files found in folder: " + folder);
				return;
			}

			Array.Sort(files);
			fixButton.Enabled = false;

			// The check box is read here, on the window's thread, for the whole run.
			bool forceWrite = forceWriteCheckBox.Checked;
			Thread thread = new Thread(delegate() { FixFiles(files, forceWrite); });
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Runs on the background thread. An exception from one file is logged and the walk goes on.
		/// </summary>
		private void FixFiles(string[] files, bool forceWrite)
		{
			AlbumArtGrabber grabber = new AlbumArtGrabber();

			foreach (string file in files)
			{
				try
				{
					DareMp3Tag tag = new DareMp3Tag(file);

					// The tag has already logged "Problem with mp3."
					if (tag.TagLibFile == null)
					{
						continue;
					}

					tag.ForceWrite = forceWrite;

					if (!tag.IsValid && !tag.ImageIsValid && grabber.GrabCover(tag.Artist, tag.Album))
					{
						tag.Image = grabber.Image;
					}

					this.Invoke(Saving, new object[] { this, new SaveEventArgs(tag) });
				}
				catch (Exception e)
				{
					Log.WriteLine(e.Message);
				}
			}

			this.Invoke(new MethodInvoker(delegate() { fixButton.Enabled = true; }));
		}

		private void SaveTag(object sender, SaveEventArgs e)
		{
			// The cover shown before is released once the new one replaces it.
			System.Drawing.Image shown = coverPictureBox.Image;
			coverPictureBox.Image = ImageHelpers.ByteArrayToImage(e.DTag.Image);
			if (shown != null)
			{
				shown.Dispose();
			}
			e.DTag.Save();
		}
	}
}
