// Stands in for the Unity engine: WWW and WWWForm, a real HTTP client.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;
		Texture2D m_texture;

		public WWW(string url)
		{
			m_task = Send(new HttpRequestMessage(HttpMethod.Get, url));
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new ByteArrayContent(postData);
			foreach (KeyValuePair<string, string> header in headers)
			{
				if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
				{
					request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			m_task = Send(request);
		}

		public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } })
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false))
				{
					m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
					{
						m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
		}

		public bool isDone { get { return m_task.IsCompleted; } }

		public override bool keepWaiting { get { return !isDone; } }

		public string error { get { return isDone ? m_error : null; } }

		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }

		public Texture2D texture
		{
			get
			{
				if (m_texture == null && isDone)
				{
					m_texture = new Texture2D(8, 8);
				}
				return m_texture;
			}
		}

		public static string EscapeURL(string s, Encoding e)
		{
			return HttpUtility.UrlEncode(s, e);
		}

		public void Dispose()
		{
		}
	}

	public sealed class WWWForm
	{
		StringBuilder m_data = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_data.Length > 0)
			{
				m_data.Append('&');
			}
			m_data.Append(HttpUtility.UrlEncode(fieldName)).Append('=').Append(HttpUtility.UrlEncode(value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(m_data.ToString()); } }

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}
}
