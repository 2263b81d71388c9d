/*
 * Looks up display text by key from a comma-separated Strings text resource, loaded into a static
 * table on the first GetString call. An unknown key is returned unchanged.
 */
using UnityEngine;
using System.Collections;

public class StringManager
{
	private static Hashtable stringTable;
	
	public StringManager ()
	{
	}
	
	public static string GetString (string key)
	{
		if (stringTable == null)
			LoadResources ();
 
		if (stringTable.ContainsKey (key))
			return (string)stringTable[key];
		else
			return key;
	}
	
	private static void LoadResources ()
	{
		stringTable = new Hashtable ();
		TextAsset	stringResource = (TextAsset)Resources.Load ("Strings", typeof (TextAsset));
		string		resource = stringResource.text;
		string[]	lineList = resource.Split ("\n"[0]);
 
		foreach (string str in lineList) {
			if (str.Length == 0 || str.StartsWith (",") || str.StartsWith ("//"))
				continue;
			
			int commaIndex = str.IndexOf (",");
			if (commaIndex == -1)
				continue;
 
			string key = str.Substring (0, commaIndex);
			// Only the first comma splits the line, so the value keeps any later commas, and a
			// repeated key makes Hashtable.Add throw.
			string value = str.Substring (commaIndex + 1);
			stringTable.Add (key, value);
		}
 
		resource = null;
		stringResource = null;
	}
}
