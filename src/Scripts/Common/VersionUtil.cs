/*
 * Keeps static name-to-hash maps for downloadable resources. parseVersionStr fills map from a
 * comma-separated "name:hash" list. CheckVersionInfo then hashes each named file in
 * persistentDataPath with MD5 and queues missing or mismatched names in loadmap. MapResource and
 * LoadResource copy out the keys of map and loadmap respectively. Nothing in the class clears
 * either map, so entries accumulate over the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;


public static class VersionUtil
{
	private static Dictionary<string, string> map = new Dictionary<string, string>();
	private static Dictionary<string, string> loadmap = new Dictionary<string, string>();


	public static void parseVersionStr(string data)
	{
		if (data == null) 
		return;
		// For "a:1f,b:,c", a maps to 1f, b maps to "0", and c is skipped for having no colon; a
		// repeated name keeps its last value.
		string[] strA = data.Split(',');
		for (int i = 0; i < strA.Length; i++)
		{
			string[] strB = strA[i].Split(':');
			if (strB.Length >= 2)
			{
				if(string.IsNullOrEmpty(strB[1]))
				{
					strB[1] = "0";
				}
				map[strB[0]] = strB[1];
			}
		}
	}
	
	public static void CheckVersionInfo()
	{
		string localpath = string.Empty;
		string oldMd5 = string.Empty;
		 foreach (string key in map.Keys)
        {
		    localpath = Application.persistentDataPath + "/" + key;
			if(!File.Exists(localpath))
			{
				loadmap.Add(key,oldMd5);
				continue;
			}
			oldMd5 = map[key];
			FileStream fs = new FileStream(localpath, FileMode.Open, FileAccess.Read);
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] retVal = md5.ComputeHash(fs);
			fs.Close();
			StringBuilder sb = new StringBuilder();
			 for (int i = 0; i < retVal.Length; i++)
            {
                // Produces lowercase hex digits, compared case-sensitively below, so the expected
                // hash must also be lowercase.
                sb.Append(retVal[i].ToString("x2"));
            }
			Debug.Log("Local Version:"+sb.ToString());
			if(string.Compare(oldMd5,sb.ToString())!=0)
			{
				loadmap.Add(key,oldMd5);
			}
		}
	}

	public static string GetVersion(string res)
	{
		if (map.ContainsKey(res))
		{
			return map[res];
		}
		return "0";
	}


	public static BetterList<string> MapResource()
	{
		BetterList<string> slist = new BetterList<string>();
		if(map.Count>0)
		{
			foreach(string content in map.Keys)
			{
				slist.Add(content);
			}
		}
		return slist;
	}


	public static BetterList<string> LoadResource()
	{
		BetterList<string> slist = new BetterList<string>();
		if(loadmap.Count>0)
		{
			foreach(string content in loadmap.Keys)
			{
				slist.Add(content);
			}
		}
		return slist;
	}
}
