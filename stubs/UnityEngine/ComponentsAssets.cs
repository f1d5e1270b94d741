// Stands in for Unity's immediate-mode GUI (no-op), asset bundles, WWW (a file:// url reads the file; others fail)
// and SystemInfo.
using System;
using System.IO;

namespace UnityEngine
{
    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void DragWindow(Rect position) { }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { return false; }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public class AssetBundleRequest
    {
        public Object asset;
        public bool isDone = true;
    }

    public class AssetBundleCreateRequest
    {
        public AssetBundle assetBundle;
        public bool isDone = true;
    }

    // A bundle of art: its assets load as Resources do, art as blank placeholders.
    public class AssetBundle : Object
    {
        public Object Load(string name, Type type) { return Resources.Load(name, type); }
        /// <summary>
        /// The request is done at once with no asset, unlike Unity's, which loads the named asset.
        /// </summary>
        public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest(); }
        public void Unload(bool unloadAllLoadedObjects) { DestroyImmediate(this); }
    }

    public class WWW : IDisposable
    {
        public readonly string url;
        public readonly string error;
        readonly byte[] data;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://"))
            {
                try
                {
                    data = File.ReadAllBytes(url.Substring("file://".Length));
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
            }
            else
            {
                error = "Couldn't resolve host: no network here (" + url + ")";
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text { get { return data != null ? System.Text.Encoding.UTF8.GetString(data) : ""; } }

        public AssetBundle assetBundle
        {
            // A new bundle on each read, named after the url; Unity builds the bundle from the
            // downloaded data.
            get { return new AssetBundle { name = url }; }
        }

        public void Dispose() { }
    }
}
