/*
 * Implements IShortUrl by posting a fixed prefix plus the long URL to a fixed address, then
 * reading the whole response as UTF-8 text. GetValue pulls one named field out of that text.
 * GetShortUrl returns the field with its first and last characters cut off, and throws when
 * GetValue finds no such field.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace Providers
{
	internal class ShortUrlService : Gallefen.Apps.Marketing.ShortUrl.IShortUrl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetShortUrl(string longUrl)
		{
			string body = StringTable.Lookup.GetString(0) + longUrl;
			byte[] data = Encoding.UTF8.GetBytes(body);
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(new Uri(StringTable.Lookup.GetString(12)));
			request.Method = StringTable.Lookup.GetString(64);
			request.ContentType = StringTable.Lookup.GetString(76);
			request.ContentLength = data.Length;
			request.GetRequestStream().Write(data, 0, data.Length);
			request.GetRequestStream().Close();
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();
			StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			
			try
			{
				string text = reader.ReadToEnd();
				string value = GetValue(text, StringTable.Lookup.GetString(148));
				
				if (value != null)
				{
					// This drops the first and last characters, so a 7-character value yields its
					// middle 5. A value shorter than 2 characters makes Substring throw.
					return value.Substring(1, value.Length - 2);
				}
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
			
			throw new Exception(StringTable.Lookup.GetString(166));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetValue(string text, string key)
		{
			// The outer first and last characters of the text are removed, and then every comma
			// starts a new item.
			text = text.Substring(1, text.Length - 2);
			string[] items = text.Split(new char[1] { ',' });
			
			for (int index = 0; index < items.Length; index++)
			{
				string item = items[index];
				int separator = item.IndexOf(StringTable.Lookup.GetString(180));
				// For an item of length 10 with the separator at index 5, the name is indices 1 to
				// 3 and the value is indices 6 to 9. An item without the separator gives a
				// negative length and throws.
				string name = item.Substring(1, separator - 2);
				string value = item.Substring(separator + 1, item.Length - separator - 1);
				
				if (name == key)
				{
					return value.Replace(StringTable.Lookup.GetString(186), StringTable.Lookup.GetString(194));
				}
			}
			
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShortUrlService()
		{
			ProtectionRuntime.ProtectionInitializer.Initialize();
		}
	}
}
