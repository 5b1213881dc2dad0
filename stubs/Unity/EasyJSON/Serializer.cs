// Stand-in for the EasyJSON plug-in: reads a WWW reply's text as JSON through Newtonsoft.Json.
using Newtonsoft.Json;
using UnityEngine;

namespace EasyJSON
{
	public static class Serializer
	{
		public static T Deserialize<T>(WWW w)
		{
			return JsonConvert.DeserializeObject<T>(w.text);
		}
	}
}
