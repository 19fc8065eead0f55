/*
 * Event arguments that carry the DareMp3Tag a SaveHandler receives, and the parameterless
 * constructor leaves DTag null.
 */
using System;

namespace DareMusicFixer
{
	public delegate void SaveHandler(object sender,SaveEventArgs e);

	public class SaveEventArgs: EventArgs
	{
		private DareMp3Tag mDTag;

		public SaveEventArgs()
		{
		}

		public SaveEventArgs( DareMp3Tag dtag)
		{
			mDTag = dtag;
		}

		public DareMp3Tag DTag
		{
			get
			{
				return mDTag;
			}
		}
	}
}
