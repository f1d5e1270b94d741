/*
 * Static helpers for folders: CreateDirectory makes each missing folder of a slash-separated
 * relative path under a base path, and DeleteDirectory removes a directory tree recursively.
 */
using UnityEngine;
using System.IO;

public class DirectoryUtil
{
    public const string PATH_SPLIT_CHAR = "/";
    public static bool CreateDirectory(string path, string basePath)
    {
        if (string.IsNullOrEmpty(path))
		{
            return false;
		}

        string[] directories = path.Split(PATH_SPLIT_CHAR.ToCharArray());
        //比如path = Music/littlestar/song.ogg, basePath = LocalData, directories = {Music, littlestar, song.ogg}
        string curDirectory = basePath;
        // The last element is taken as a file name and skipped, and empty elements from leading or
        // doubled slashes are ignored, so in the commented example only two folders are made.
        for (int i = 0; i < directories.Length-1; ++i)
        {
			if (string.IsNullOrEmpty(directories[i]))
			{
				continue;
			}
            curDirectory = curDirectory + PATH_SPLIT_CHAR + directories[i];
			
            DirectoryInfo dir = new DirectoryInfo(curDirectory);

            if (!dir.Exists)
            {
                dir.Create();
            }
        }       
        return true;
    }
	
	public static bool DeleteDirectory(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return false;
		}
		
        string dir = path;
		
		DirectoryInfo info = new DirectoryInfo(dir);
		
		if (!info.Exists)
		{
            // If the path is not an existing directory, its part up to and including the last
            // slash is tried instead, so a file path deletes the folder that contains it.
            info = new DirectoryInfo(dir.Substring(0, dir.LastIndexOf("/") + 1));
		}		
        
		if (!info.Exists)
		{
			return false;
		}
		
		// Attributes are reset to Normal before each delete so read-only files can be removed.
		// Subdirectories are emptied by the recursive call, then deleted if they still exist.
		foreach (FileInfo file in info.GetFiles()) 
		{
            File.SetAttributes(file.FullName, FileAttributes.Normal);
            file.Delete();
        }
        DirectoryInfo[] dinfo = info.GetDirectories();
        for (int i = 0, length = dinfo.Length; i < length; ++i)
        {
			DeleteDirectory(dinfo[i].FullName);
			if (Directory.Exists(dinfo[i].FullName)) dinfo[i].Delete();
        }
        info.Delete();
		return true;
	}
}
