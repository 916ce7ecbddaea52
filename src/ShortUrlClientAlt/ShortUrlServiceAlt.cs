/*
 * Implements IShortUrl in the same way as ShortUrlService, but with its own prefix, address,
 * request settings, field key and separator strings. The field found by GetValue has its first and
 * last characters cut off, and a further fixed string is put in front before it is returned.
 * Values of 2 or fewer characters and missing fields both fall through to the thrown exception.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace ShortUrlClientAlt
{
	internal class ShortUrlServiceAlt : Gallefen.Apps.Marketing.ShortUrl.IShortUrl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetShortUrl(string longUrl)
		{
			string body = StringTable.Lookup.GetString(200) + longUrl;
			byte[] data = Encoding.UTF8.GetBytes(body);
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(new Uri(StringTable.Lookup.GetString(294)));
			request.Method = StringTable.Lookup.GetString(362);
			request.ContentType = StringTable.Lookup.GetString(374);
			request.ContentLength = data.Length;
			request.GetRequestStream().Write(data, 0, data.Length);
			request.GetRequestStream().Close();
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();
			StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			
			try
			{
				string text = reader.ReadToEnd();
				string value = GetValue(text, StringTable.Lookup.GetString(446));
				
				// A value of exactly 2 characters would trim to an empty string, so it is treated
				// as a failure along with a missing field.
				if (value != null && value.Length > 2)
				{
					return StringTable.Lookup.GetString(456) + value.Substring(1, value.Length - 2);
				}
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
			
			throw new Exception(StringTable.Lookup.GetString(474));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetValue(string text, string key)
		{
			// This strips one character from each end of the text and splits the rest on commas.
			// The first item whose name equals key wins.
			text = text.Substring(1, text.Length - 2);
			string[] items = text.Split(new char[1] { ',' });
			
			for (int index = 0; index < items.Length; index++)
			{
				string item = items[index];
				int separator = item.IndexOf(StringTable.Lookup.GetString(488));
				// If the separator is at index 4, the name is index 1 to index 2. A separator at
				// index 0 or 1, or a missing one, gives a negative length and throws.
				string name = item.Substring(1, separator - 2);
				string value = item.Substring(separator + 1, item.Length - separator - 1);
				
				if (name == key)
				{
					return value.Replace(StringTable.Lookup.GetString(494), StringTable.Lookup.GetString(502));
				}
			}
			
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShortUrlServiceAlt()
		{
			ProtectionRuntime.ProtectionInitializer.Initialize();
		}
	}
}
