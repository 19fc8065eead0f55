using System;
using TagLib;
using System.IO;
using System.Drawing;

namespace DareMusicFixer
{
	/// <summary>
	/// To save time recreating our mp3 tag parsing.
	/// </summary>
	public class DareMp3Tag
	{
		//Members
		private DareMp3TagData mOriginalData;
		/// <summary>
		/// Edited values. Save compares them with mOriginalData to decide whether the file must be
		/// rewritten.
		/// </summary>
		private DareMp3TagData mCurrentData;

		private bool mForceWrite;

		private TagLib.File mTagLibFile;

		/// <summary>
		/// Load the DareMp3Tag class
		/// </summary>
		/// <param name="filename">Filename of the mp3 to load.</param>
		public DareMp3Tag(string filename)
		{
			// A missing file leaves the object unloaded and throws nothing here.
			if (System.IO.File.Exists(filename))
			{
				LoadFromTagLibFile(filename);
			}
		}

		/// <summary>
		/// The mp3's filename
		/// </summary>
		public string Filename
		{
			get
			{ //Getter
				return mCurrentData.mFilename;
			}

			set
			{ //Setter
				mCurrentData.mFilename = value;

				try
				{
					// The file is reopened because Save and RemoveAllTags read tag positions from
					// mTagLibFile. If Create throws, the message is logged and the previous
					// mTagLibFile is kept.
					this.mTagLibFile = TagLib.File.Create(value);
				}
				catch (Exception e)
				{
					Log.WriteLine(e.Message);
				}
			}
		}

		/// <summary>
		/// The name of the Album.
		/// </summary>
		public string Album
		{
			get
			{ //Getter
				return mCurrentData.mAlbum;
			}

			set
			{ //Setter
				mCurrentData.mAlbum = value;
			}
		}

		/// <summary>
		/// The name of the artist
		/// </summary>
		public string Artist
		{
			get
			{
				return mCurrentData.mArtist;
			}

			set
			{
				mCurrentData.mArtist = value;
			}
		}

		/// <summary>
		/// The name of the Title
		/// </summary>
		public string Title
		{
			get
			{
				return mCurrentData.mTitle;
			}

			set
			{
				mCurrentData.mTitle = value;
			}
		}

		/// <summary>
		/// Track Number
		/// </summary>
		public uint Track
		{
			get
			{
				return mCurrentData.mTrack;
			}

			set
			{
				mCurrentData.mTrack = value;
			}
		}

		/// <summary>
		/// Embedded image of mp3
		/// </summary>
		public byte[] Image
		{
			get
			{
				return mCurrentData.mImage;
			}

			set
			{
				mCurrentData.mImage = value;
			}
		}

		/// <summary>
		/// Checks if the image is valid
		/// </summary>
		public bool ImageIsValid
		{
			get
			{
				return (Image != null && Image.Length != 0);
			}
		}

		/// <summary>
		/// Checks if the tag is complete
		/// </summary>
		public bool IsValid
		{
			get
			{
				// A null or empty string in any text field, track 0 or a missing image counts as
				// incomplete.
				return (!string.IsNullOrEmpty(Title) && Track != 0 && !string.IsNullOrEmpty(Album) && !string.IsNullOrEmpty(Artist) && ImageIsValid);
			}
		}

		/// <summary>
		/// Forces the tag to be written even if nothing changed.
		/// </summary>
		public bool ForceWrite
		{
			get
			{
				return mForceWrite;
			}

			set
			{
				mForceWrite = value;
			}
		}

		/// <summary>
		/// TagLib Accessor
		/// </summary>
		public TagLib.File TagLibFile
		{
			get
			{
				return mTagLibFile;
			}
		}

		/// <summary>
		/// Saves the mp3 tag.
		/// </summary>
		public void Save()
		{
			if (NeedToWrite())
			{
				Log.WriteLine("Saving Tags");

				// Tags are stripped first so the new tag goes onto bare audio. The file is then
				// reopened because the old handle describes the layout from before the strip.
				RemoveAllTags();

				mTagLibFile = TagLib.File.Create(Filename);

				//Setup our new tags.
				mTagLibFile.Tag.Album = Album;
				// Only one performer is written, holding the joined string read at load.
				mTagLibFile.Tag.Performers = new string[] { Artist };
				mTagLibFile.Tag.Title = Title;
				mTagLibFile.Tag.Track = Track;
				
				// Without a valid image no picture is written, so the file ends up with no cover
				// because the old tags were removed.
				if (ImageIsValid)
				{
					mTagLibFile.Tag.Pictures = new IPicture[]
					{
						new Picture( new ByteVector(Image) )
					};
				}

				mTagLibFile.Save();
				Log.WriteLine("Done");
			}
			else
			{
				Log.WriteLine("No changes made, tag doesn't need to be saved.");
			}
		}

        /// <summary>
        /// Remove the Tags
        /// </summary>
		public void RemoveAllTags()
		{
			byte[] buffer = new byte[4096];

			//Copy the part of the file that we need and then delete it.
			using (FileStream writer = new FileStream(Filename + ".bin", FileMode.CreateNew, FileAccess.Write, FileShare.None))
			{
				using (FileStream reader = new FileStream(Filename, FileMode.Open, FileAccess.Read))
				{
					// Only the bytes between InvariantStartPosition and InvariantEndPosition are
					// copied, which is the audio without the tag blocks.
					reader.Seek(mTagLibFile.InvariantStartPosition, SeekOrigin.Begin);

					int count = 0;
					do
					{
						int length = buffer.Length;
						// The last read is shortened so the copy stops at InvariantEndPosition.
						// For example, with 1000 bytes left it reads 1000, not 4096.
						if (reader.Position + buffer.Length > mTagLibFile.InvariantEndPosition)
						{
							length = (int)(mTagLibFile.InvariantEndPosition - reader.Position);
						}

						count = reader.Read(buffer, 0, length);
						writer.Write(buffer, 0, count);
					} while (count != 0 && reader.Position <= mTagLibFile.InvariantEndPosition);
				}
			}

			//Delete the original file.
			System.IO.File.Delete(Filename);

			//Move the copy to the original name.
			System.IO.File.Move(Filename + ".bin", Filename);
		}

		private bool NeedToWrite()
		{
			// ForceWrite wins over the comparison, so an unchanged tag is still rewritten.
			return !mOriginalData.Equals(mCurrentData) || ForceWrite;
		}

		private void LoadFromTagLibFile(string file)
		{
			Log.WriteBreak();
			this.Filename = file;

			Log.WriteLine("File: " + Filename);

			if (mTagLibFile != null)
			{
				//Prefer Performers over AlbumArtists
				Artist="";
				Artist = mTagLibFile.Tag.JoinedPerformers;
				if (string.IsNullOrEmpty(Artist))
				{
					Artist = mTagLibFile.Tag.JoinedAlbumArtists;
				}

				Log.WriteLine("Artist: " + Artist);

				Album = mTagLibFile.Tag.Album;
				Log.WriteLine("Album: " + Album);

				Title = mTagLibFile.Tag.Title;
				Log.WriteLine("Title: " + Title);

				Track = mTagLibFile.Tag.Track;
				Log.WriteLine("Track: " + Track);

				if (mTagLibFile.Tag.Pictures.Length > 0)
				{					
					// Only the first embedded picture is kept. Any others are gone after the next
					// save.
					Image = mTagLibFile.Tag.Pictures[0].Data.Data;
					Log.WriteLine("Image Size: " + ImageHelpers.ImageSizeKB(Image.Length, 2) + "KB");

					// The image is decoded only to log its size and is disposed straight away.
					Image img = ImageHelpers.ByteArrayToImage(Image);
					Log.WriteLine("Width: " + img.Width + " Height: " + img.Height);
					img.Dispose();
				}
				else
				{
					Image = null;
				}

				// The snapshot is taken after every field is filled, so NeedToWrite compares
				// against the file as it was loaded.
				mOriginalData = new DareMp3TagData(mCurrentData);
			}
			else
			{
				Log.WriteLine("Problem with mp3.");
			}
			Log.WriteBreak();
		}

	}
}
