using System;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Builds the form body new WWW(url, bytes) posts: key=value pairs joined by '&', escaped.
/// </summary>
public class ConvertUtil {

	public static byte[] DictionaryToArray (Dictionary<string, string> post) {
		StringBuilder body = new StringBuilder ();
		foreach (KeyValuePair<string, string> kv in post) {
			if (body.Length > 0) {
				body.Append ('&');
			}
			body.Append (Uri.EscapeDataString (kv.Key)).Append ('=').Append (Uri.EscapeDataString (kv.Value ?? string.Empty));
		}
		return Encoding.UTF8.GetBytes (body.ToString ());
	}
}
