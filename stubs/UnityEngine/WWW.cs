// Stand-in for Unity's WWW: downloads in the background over HTTP (System.Net.Http) or from file://.
// A coroutine yielding it resumes once isDone.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly Task<byte[]> m_Task;
		string m_Error;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Task = Task.Run(() => Fetch(url));
		}

		static async Task<byte[]> Fetch(string url)
		{
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				return File.ReadAllBytes(new Uri(url).LocalPath);
			using (HttpResponseMessage r = await s_Client.GetAsync(url).ConfigureAwait(false))
			{
				if (!r.IsSuccessStatusCode)
					throw new Exception((int)r.StatusCode + " " + r.ReasonPhrase);
				return await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}

		public bool isDone
		{
			get { return m_Task.IsCompleted; }
		}

		public string error
		{
			get
			{
				if (!m_Task.IsCompleted || m_Task.Status == TaskStatus.RanToCompletion)
					return null;
				if (m_Error == null)
				{
					Exception e = m_Task.Exception == null ? null : m_Task.Exception.GetBaseException();
					m_Error = e == null ? "canceled" : e.Message;
				}
				return m_Error;
			}
		}

		// Like Unity, reading the result before the download is done waits for it.
		public byte[] bytes
		{
			get
			{
				try
				{
					return m_Task.Result;
				}
				catch (AggregateException)
				{
					return new byte[0];
				}
			}
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		// Art is blank: a texture of zero size whatever was downloaded.
		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
					m_Texture = new Texture2D(0, 0);
				return m_Texture;
			}
		}
	}
}
