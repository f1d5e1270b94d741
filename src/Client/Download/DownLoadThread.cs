/*
 * Downloads one URL into a local file, resuming from the file's current length when it already
 * exists. Down does the whole transfer synchronously in 1 KB chunks, so the calling thread blocks
 * until it ends. The completion callback runs only after a full successful transfer, while a
 * failure is logged and the file is closed.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;

public class DownLoadThread {

    public delegate void DownLoadThreadComplete();
    private string sName;
    private string sUrl;
    private string sBasePath;
    public float progress;

    private DownLoadThreadComplete onLoadFinish;

    public DownLoadThread(string name,string url, DownLoadThreadComplete callback, string basePath = "")
    {
        sName = name;
        sUrl = url;
        onLoadFinish = callback;
        sBasePath = basePath;
    }
    
    public void Down()
    {
        long startPos = 0;
        long intResponeLenght = 0;
        FileStream writeStream;
        // An existing file counts as a partial download: with 4096 bytes on disk, the stream moves
        // to offset 4096 and the request below asks for bytes from 4096 onward.
        if (File.Exists(sName))
        {
            writeStream = File.OpenWrite(sName);
            intResponeLenght = writeStream.Length;
            writeStream.Seek(intResponeLenght, SeekOrigin.Current);
        }
        else
        {
           string basePath = sBasePath;
           DirectoryUtil.CreateDirectory(sName.Replace(basePath, string.Empty), basePath);
           writeStream = new FileStream(sName, FileMode.Create);
                
           intResponeLenght = 0;
        }

        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl) as HttpWebRequest;
            
            byte[] by = new byte[1024];
            int osize = 0;
            // A fresh file (length 0) sends no Range header, so the server returns the whole body.
            if (intResponeLenght > 0)
            {
                request.AddRange((int)intResponeLenght);
                
            }
            Stream responseStream = request.GetResponse().GetResponseStream();
            osize = responseStream.Read(by, 0, (int)1024);
            while (osize > 0)
            {
                writeStream.Write(by, 0, osize);
                osize = responseStream.Read(by, 0, (int)1024);
                startPos += osize;
                Debug.Log(startPos);
            }
            writeStream.Close();
            responseStream.Close();

            if (onLoadFinish != null)
                onLoadFinish();
            Debug.Log("Load Complete");
        }
        catch (Exception e)
        {
            writeStream.Close();
            GameUtil.Log(e.Message);
        }
    }
}
