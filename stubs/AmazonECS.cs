// STAND-IN for Amazon's product advertising web service and its client library (Amazon.ECS),
// which can't be had here. Only the members that AlbumArtGrabber calls are written. ItemSearch
// searches a local catalogue instead of the web: the folder named by the environment variable
// AMAZON_ECS_COVERS holds cover images named "<Artist> - <Album>.<ext>", and each match comes back
// as an item whose LargeImage.URL is the file's file:// URI. The keys are not checked.
using System;
using System.Collections.Generic;
using System.IO;
using Amazon.ECS.Model;

namespace Amazon.ECS
{
	public interface AmazonECS
	{
		ItemSearchResponse ItemSearch(ItemSearchRequest request);
	}
}

namespace Amazon.ECS.Model
{
	public class ItemSearchRequest
	{
		public string SearchIndex { get; set; }
		public string Artist { get; set; }
		public string Title { get; set; }
		public List<string> ResponseGroup { get; set; }
	}

	public class ItemSearchResponse
	{
		public List<Items> Items { get; } = new List<Items>();
	}

	public class Items
	{
		public List<Item> Item { get; } = new List<Item>();
	}

	public class Item
	{
		public string ASIN { get; set; }
		public Image LargeImage { get; set; }
	}

	public class Image
	{
		public string URL { get; set; }
	}
}

namespace Amazon.ECS.Query
{
	public class AmazonECSQuery : AmazonECS
	{
		public AmazonECSQuery(string accessKeyId, string associateTag)
		{
		}

		/// <summary>
		/// Returns an item for each cover whose name, less its extension, is "Artist - Title", case
		/// ignored. Throws when the catalogue folder is unset or missing.
		/// </summary>
		public ItemSearchResponse ItemSearch(ItemSearchRequest request)
		{
			string folder = Environment.GetEnvironmentVariable("AMAZON_ECS_COVERS");
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				throw new DirectoryNotFoundException("Cover catalogue not found: set AMAZON_ECS_COVERS to a folder of covers.");
			}

			Items items = new Items();
			foreach (string file in Directory.GetFiles(folder))
			{
				if (string.Equals(Path.GetFileNameWithoutExtension(file), request.Artist + " - " + request.Title, StringComparison.OrdinalIgnoreCase))
				{
					Item item = new Item();
					item.ASIN = Path.GetFileName(file);
					item.LargeImage = new Image();
					item.LargeImage.URL = new Uri(Path.GetFullPath(file)).AbsoluteUri;
					items.Item.Add(item);
				}
			}

			ItemSearchResponse response = new ItemSearchResponse();
			response.Items.Add(items);
			return response;
		}
	}
}
