// Stand-in for the social networks' posting service (Facebook, Twitter): nothing leaves the machine;
// it keeps each post with its text and image file, and fails while the device is offline.
using System.Collections.Generic;
using UnityEngine;

namespace SocialPosting
{
	public class SocialPost
	{
		public string network;
		public string text;
		public string imageFile;
		public string link;
	}

	public static class SocialService
	{
		/// <summary>The posts made, oldest first.</summary>
		public static readonly List<SocialPost> Posts = new List<SocialPost>();

		/// <summary>Keeps the post and returns true; false, keeping nothing, while offline.</summary>
		public static bool Post(string network, string text, string imageFile, string link)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
				return false;
			Posts.Add(new SocialPost { network = network, text = text, imageFile = imageFile, link = link });
			return true;
		}
	}
}
