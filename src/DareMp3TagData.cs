namespace DareMusicFixer
{
	/// <summary>
	/// The values of one mp3 tag. A value type, so DareMp3Tag can write through its fields before
	/// anything assigns it, and Equals compares the fields (the image by reference) to tell whether
	/// the tag changed since it was loaded.
	/// </summary>
	struct DareMp3TagData
	{
		public string mFilename;
		public string mArtist;
		public string mAlbum;
		public string mTitle;
		public uint mTrack;
		public byte[] mImage;

		/// <summary>
		/// Copy another tag's values.
		/// </summary>
		/// <param name="data">The values to copy.</param>
		public DareMp3TagData(DareMp3TagData data)
		{
			mFilename = data.mFilename;
			mArtist = data.mArtist;
			mAlbum = data.mAlbum;
			mTitle = data.mTitle;
			mTrack = data.mTrack;
			mImage = data.mImage;
		}
	}
}
