/*
 * Fetches album cover art for an artist and album, first from a cache shared by all instances and
 * otherwise from an Amazon item search whose first result's large image is downloaded. GrabCover
 * drives the lookup, shrinks downloaded images over 50 KB before caching them, and leaves the
 * bytes in Image for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Amazon.ECS.Model;
using Amazon.ECS;

namespace DareMusicFixer
{
	struct AlbumKey
	{
		public string mArtist;
		public string mAlbum;

		public AlbumKey(string artist, string album)
		{
			mArtist = artist;
			mAlbum = album;
		}

		public override bool Equals(object obj)
		{
			// The cast throws if obj is not an AlbumKey, and keys match only when both strings are
			// equal case-sensitively.
			AlbumKey ak = (AlbumKey)obj;
			if (this.mArtist == ak.mArtist && this.mAlbum == ak.mAlbum)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Use the web to get more information about an album.
	/// </summary>
	public class AlbumArtGrabber
	{
		private byte[] mImage;
		private string accessKeyId = "YOUR_ACCESS_KEY_ID";
		private string associateTag = "Your Associate Tag";

		/// <summary>
		/// Because this is static, a cover fetched by one grabber is reused by every other, and
		/// entries are never removed.
		/// </summary>
		private static Dictionary<AlbumKey, byte[]> mImageCache = new Dictionary<AlbumKey, byte[]>();

		/// <summary>
		/// Create the object.
		/// </summary>
		public AlbumArtGrabber()
		{
			mImage = null;
		}

		/// <summary>
		/// Gets the byte array of the image if it was found.
		/// </summary>
		public byte[] Image
		{
			get 
			{
				return mImage;
			}
		}

		/// <summary>
		/// Grab an album cover from Amazon
		/// </summary>
		/// <param name="artist">The name of the artist</param>
		/// <param name="album">The name of the album</param>
		/// <returns>true for success, fail for fail.</returns>
		public bool GrabCover(string artist, string album)
		{
			bool success = true;

			// On a miss TryGetValue sets mImage to null, so Image stays null if the download then
			// fails.
			if (!GetFromCache(artist,album, out mImage))
			{
				if (GrabCoverFromAmazon(artist, album))
				{
					Log.WriteLine("Image Size: " + ImageHelpers.ImageSizeKB(mImage.Length,2) + " KB");

					// The size is in KB rounded to two places, so a 61,440-byte image counts as 60
					// and is scaled to 200 by 200 and re-encoded as JPEG.
					if (ImageHelpers.ImageSizeKB(mImage.Length, 2) > 50)
					{
						using (System.Drawing.Image downloaded = ImageHelpers.ByteArrayToImage(mImage))
						{
							mImage = ImageHelpers.Scale(downloaded, 200, 200);
						}
						Log.WriteLine("Resized to: " + ImageHelpers.ImageSizeKB(mImage.Length, 2) + " KB");
					}

					// This is reached only after a cache miss for this key, and the cached bytes
					// are the resized ones.
					AddToCache(artist,album,mImage);
					Log.WriteLine("Image Added to cache.");
				}
				else
				{
					success = false;
				}
			}
			else
			{
				Log.WriteLine("Found image in cache");
			}
			return success;
		}

		private bool GrabCoverFromAmazon(string artist, string album)
		{
			AmazonECS amazonECS = new Amazon.ECS.Query.AmazonECSQuery(accessKeyId, associateTag);

			ItemSearchRequest request = new ItemSearchRequest();
			request.SearchIndex = "Music";
			request.Artist = artist;
			request.Title = album;

			request.ResponseGroup = new List<string>();
			request.ResponseGroup.Add("Images");

			Log.WriteLine("Grabbing Album...");

			try
			{
				ItemSearchResponse response = amazonECS.ItemSearch(request);
				List<Items> ResultItems = response.Items;
				// Only the first item of the first non-empty result set is used, because the
				// method returns once its image is downloaded.
				foreach (Items currentItem in ResultItems)
				{
					List<Item> itemsSet = currentItem.Item;
					foreach (Item item in itemsSet)
					{
						Log.WriteLine(item.ASIN);
						Log.WriteLine(item.LargeImage.URL);

						byte[] buffer = new byte[4096];

						WebRequest objWebRequest = System.Net.WebRequest.Create(item.LargeImage.URL);
						using (WebResponse objWebResponse = objWebRequest.GetResponse())
						{
							using (Stream stm = objWebResponse.GetResponseStream())
							{
								using (MemoryStream objMemoryStream = new MemoryStream())
								{	
									int count = 0;
									// Read returns 0 at the end of the stream, and that final
									// zero-length Write adds nothing.
									do
									{
										count = stm.Read(buffer, 0, buffer.Length);
										objMemoryStream.Write(buffer, 0, count);

									} while (count != 0);

									mImage = objMemoryStream.ToArray();
								}
							}
						}

						return true;
					}
				}
			}
			catch (Exception e)
			{
				// Any exception from the search or download is logged and reported as false.
				Log.WriteLine(e.Message);
			}

			return false;
		}

		private bool GetFromCache(string artist, string album,out byte[] image)
		{
			return mImageCache.TryGetValue(new AlbumKey(artist,album),out image);
		}

		private void AddToCache(string artist, string album, byte[] image)
		{
			mImageCache.Add(new AlbumKey(artist, album), image);
		}

	}
}
