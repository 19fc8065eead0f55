using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace DareMusicFixer
{
	public class ImageHelpers
	{

		/// <summary>
		/// Redraws img into a 24-bit bitmap of width by height and returns it as JPEG bytes. Null
		/// in gives null out. Each axis is scaled on its own, so the aspect ratio is not kept.
		/// </summary>
		public static byte[] Scale(Image img, float width, float height)
		{
			byte[] image = null;

			if (img != null)
			{
				using (Bitmap b = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb))
				{
					// A JPEG with no density unit reads as 0 DPI, which SetResolution refuses, so
					// the bitmap keeps its default then.
					if (img.HorizontalResolution > 0 && img.VerticalResolution > 0)
					{
						b.SetResolution(img.HorizontalResolution, img.VerticalResolution);
					}
					using (Graphics g = Graphics.FromImage(b))
					{
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						// These factors fit the whole source onto the target. For example, a
						// 500x400 source into 200x200 gives 0.4 and 0.5.
						g.ScaleTransform(width / img.Width,
							height / img.Height);
						g.DrawImage(img, new Point(0, 0));
						g.Flush();
					}

					//Convert Back.
					image = ImageHelpers.ImageToByteArray(b);
				}
			}

			return image;
		}

		public static byte[] ImageToByteArray(Image img)
		{
			byte[] byteArray = null;

			if (img != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					img.Save(ms, ImageFormat.Jpeg);
					byteArray = ms.ToArray();
				}
			}

			return byteArray;
		}

		public static Image ByteArrayToImage(byte[] byteArray)
		{
			Image image = null;

			if (byteArray != null && byteArray.Length != 0)
			{
				// The stream is left open, as the image reads from it for as long as it lives.
				image = Image.FromStream(new MemoryStream(byteArray));
			}
			return image;
		}

		/// <summary>
		/// Divides by 1024, so 51200 bytes gives 50.0.
		/// </summary>
		public static float ImageSizeKB(long lengthOfByteArray)
		{
			return lengthOfByteArray / 1024.0f;
		}

		public static float ImageSizeKB(long lengthOfByteArray, int decimals )
		{
			return (float)Math.Round(ImageSizeKB(lengthOfByteArray), decimals);
		}
	}
}
