// Stand-in for Unity's WWW and yield instructions: http(s) through HttpClient, a file path or file:// URI read
// from disk, a data: URI decoded.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient ();

		Task<byte[]> download;
		byte[] data;
		string failure;

		public WWW (string url)
		{
			try {
				if (url.StartsWith ("http://") || url.StartsWith ("https://")) {
					download = client.GetByteArrayAsync (url);
				} else if (url.StartsWith ("data:")) {
					string content = url.Substring (url.IndexOf (',') + 1);
					data = url.Substring (0, url.IndexOf (',')).EndsWith (";base64") ? Convert.FromBase64String (content) : Encoding.UTF8.GetBytes (Uri.UnescapeDataString (content));
				} else {
					data = File.ReadAllBytes (url.StartsWith ("file://") ? new Uri (url).LocalPath : url);
				}
			} catch (Exception e) {
				failure = e.Message;
			}
		}

		public bool isDone {
			get {
				if (download != null && download.IsCompleted) {
					if (download.IsCompletedSuccessfully) {
						data = download.Result;
					} else {
						failure = download.Exception.InnerException.Message;
					}
					download = null;
				}
				return download == null;
			}
		}

		public string error {
			get { return isDone ? failure : null; }
		}

		public string text {
			get { return isDone && data != null ? Encoding.UTF8.GetString (data) : ""; }
		}

		// a picture once its bytes have arrived
		public Texture2D texture {
			// In this stub any bytes give a texture sized zero by zero and not decoded, where
			// Unity's WWW decodes the image.
			get { return isDone && data != null ? new Texture2D (0, 0, TextureFormat.RGB24, false) : null; }
		}
	}
}
