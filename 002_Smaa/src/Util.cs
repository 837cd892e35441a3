/*
 * Static string helpers: an MD5 digest of UTF-8 text as lowercase hex, a replacement of
 * two-character markers with German umlauts, and a word wrapper that breaks lines near a given
 * length.
 */
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Util : MonoBehaviour 
{
    public static string Md5(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // hash bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = "";

        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, so the 16 hash bytes give 32 characters
            // and the final PadLeft adds nothing.
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }

	public static string AddUmlauts(string a_name)
	{
		// Only the lowercase markers are replaced; e.g. "Bru_cke" becomes "Brücke".
		return a_name.Replace("a_", "ä").Replace("o_", "ö").Replace("u_", "ü");
	}

	public static string LimitLineLength(string a_text, int a_newLinesAfter)
	{
		string wrappedText = a_text;

		// Text no longer than the limit is returned unchanged apart from dropping one trailing
		// newline.
		if (wrappedText.Length > a_newLinesAfter)
		{
			string[] lines = wrappedText.Split('\n');
			wrappedText = string.Empty;

			for (int n = 0; n < lines.Length; ++n)
			{
				string l = string.Empty;
				string[] words = lines[n].Split(' ');

				for (int i = 0; i < words.Length; ++i)
				{
					l += words[i] + ' ';
					// Only half of the next word's length counts, so a line can run past the limit
					// before it breaks; e.g. with limit 10, "ab cd " (6) followed by a 10-letter
					// word counts 6 + 5 = 11 and breaks.
					int nextWordLength = (i +1 < words.Length) ? (words[i+1].Length / 2) : 0;

					if ((l.Length + nextWordLength) > a_newLinesAfter)
					{
						wrappedText += l + ((i+1 < words.Length) ? "\n" : string.Empty);
						l = string.Empty;
					}
				}

				wrappedText += l + '\n';
			}
		}

		// Drops the one trailing newline the loop adds after the last line.
		if (wrappedText.EndsWith("\n"))
		{
			wrappedText = wrappedText.Substring(0, wrappedText.Length - 1);
		}

		return wrappedText;
	}
}
