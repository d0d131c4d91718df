// Stand-in for the Facebook SDK for Unity (namespace Facebook), not the SDK: a login that always
// succeeds, and a Graph API that answers a photo post the way the server would.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { GET, POST }

	public class FBResult
	{
		public string Error;
		public string Text;
		public Texture2D Texture;
	}

	public static class FB
	{
		private static int lastId;
		public static bool IsLoggedIn { get; private set; }

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			Debug.Log("FB.Login " + scope);
			callback(new FBResult());
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			FBResult result = new FBResult();
			object image = null;
			if (!IsLoggedIn || method != HttpMethod.POST || query != "me/photos" || !formData.fields.TryGetValue("image", out image) || !(image is KeyValuePair<string, byte[]>))
			{
				result.Error = "FB.API " + method + " " + query + ": not accepted";
			}
			else
			{
				KeyValuePair<string, byte[]> file = (KeyValuePair<string, byte[]>)image;
				object message;
				formData.fields.TryGetValue("message", out message);
				Debug.Log("FB.API me/photos: " + file.Key + ", " + file.Value.Length + " bytes" + (message == null ? string.Empty : ", message " + message));
				result.Text = "{\"id\":\"" + ++lastId + "\"}";
			}
			callback(result);
		}
	}
}
