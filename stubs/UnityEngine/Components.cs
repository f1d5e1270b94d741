// Stands in for Unity's camera, renderers, materials, shaders, textures, meshes, audio, particles and terrain:
// they keep the values the code sets; the camera projects with a plain pinhole/orthographic model.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        static Camera[] Live()
        {
            List<Camera> list = new List<Camera>();
            foreach (Object o in FindObjectsOfType(typeof(Camera)))
            {
                Camera c = (Camera)o;
                if (c.isActiveAndEnabled)
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// With no live camera tagged MainCamera, this falls back to the first live camera; Unity's
        /// Camera.main gives null then.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera[] live = Live();
                foreach (Camera c in live)
                {
                    if (c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return live.Length > 0 ? live[0] : null;
            }
        }

        /// <summary>
        /// Read-only and taken from the screen size here, whereas Unity's aspect can be set and
        /// follows the camera's viewport rect.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Math.Max(1, Screen.height); } }

        // Half extents of the view at distance d in front of the camera.
        Vector2 HalfView(float d)
        {
            float h = orthographic ? orthographicSize : d * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 half = HalfView(local.z);
            if (half.y == 0f)
            {
                return new Vector3(0.5f, 0.5f, local.z);
            }
            return new Vector3(local.x / half.x * 0.5f + 0.5f, local.y / half.y * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 half = HalfView(v.z);
            Vector3 local = new Vector3((v.x - 0.5f) * 2f * half.x, (v.y - 0.5f) * 2f * half.y, v.z);
            return transform.position + transform.rotation * local;
        }

        // The camera covers the whole screen.
        static Vector3 ToScreen(Vector3 v) { return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        static Vector3 ToViewport(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }

        public Vector3 WorldToScreenPoint(Vector3 p) { return ToScreen(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ToViewport(s)); }

        Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic)
            {
                return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.rotation * Vector3.forward);
            }
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ToViewport(s)); }
    }

    public sealed class GUILayer : Behaviour
    {
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        /// <summary>
        /// An unknown name still gives a new shader here, cached per name; Unity's Shader.Find
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!found.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                found[name] = s;
            }
            return s;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;

        // For a blank material loaded from Resources.
        Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            foreach (KeyValuePair<string, object> p in source.props)
            {
                props[p.Key] = p.Value;
            }
        }

        T Get<T>(string key, T fallback)
        {
            object v;
            return props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTextureOffset(string propertyName, Vector2 offset) { props[propertyName + "_Offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_Offset", Vector2.zero); }
        /// <summary>
        /// Always true with nothing activated, whereas Unity sets the pass up for rendering.
        /// </summary>
        public bool SetPass(int pass) { return true; }

        public void SetColor(string propertyName, Color c) { props[propertyName] = c; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float f) { props[propertyName] = f; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetTexture(string propertyName, Texture t) { props[propertyName] = t; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// These are plain shared arrays: reading vertices or any other array gives this same
        /// array, not the copy Unity's getters return, so editing it changes the mesh without
        /// assigning it back; setting triangles checks no indices here, unlike Unity.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
        public int[] triangles = new int[0];

        public int vertexCount { get { return vertices.Length; } }

        public Color32[] colors32
        {
            get { return Array.ConvertAll(colors, c => (Color32)c); }
            set { colors = Array.ConvertAll(value, c => (Color)c); }
        }

        public void MarkDynamic() { }

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            colors = new Color[0];
            triangles = new int[0];
        }

        public void RecalculateNormals()
        {
            normals = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
                Vector3 n = Vector3.Cross(b - a, c - a);
                normals[triangles[i]] += n;
                normals[triangles[i + 1]] += n;
                normals[triangles[i + 2]] += n;
            }
            for (int i = 0; i < normals.Length; i++)
            {
                normals[i] = normals[i].normalized;
            }
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;

        /// <summary>
        /// Hands back the shared mesh itself, creating one when none is set, whereas Unity's mesh
        /// getter gives this filter its own copy of the shared mesh on first access.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null)
                {
                    sharedMesh = new Mesh();
                }
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }

    public class Renderer : Component
    {
        Material[] mShared = new Material[0];
        bool instanced;
        bool mEnabled = true;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

        public Material[] sharedMaterials
        {
            get { return (Material[])mShared.Clone(); }
            set { mShared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
        }

        public Material sharedMaterial
        {
            get { return mShared.Length > 0 ? mShared[0] : null; }
            set
            {
                if (mShared.Length == 0)
                {
                    mShared = new Material[1];
                }
                mShared[0] = value;
                instanced = false;
            }
        }

        // Reading materials gives this renderer its own copies, as Unity does.
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    for (int i = 0; i < mShared.Length; i++)
                    {
                        if (mShared[i] != null)
                        {
                            mShared[i] = new Material(mShared[i]) { name = mShared[i].name + " (Instance)" };
                        }
                    }
                    instanced = true;
                }
                return (Material[])mShared.Clone();
            }
            set { sharedMaterials = value; instanced = true; }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                return m.Length > 0 ? m[0] : null;
            }
            set { sharedMaterial = value; instanced = true; }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class AudioClip : Object
    {
        public float length;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        bool playing;
        float startTime;

        // Plays for the clip's length (forever when looping).
        public bool isPlaying
        {
            get
            {
                if (!playing)
                {
                    return false;
                }
                // Pitch does not change how long a clip plays here, unlike Unity, where pitch
                // changes the playback speed.
                if (!loop && (clip == null || Time.time - startTime >= clip.length))
                {
                    playing = false;
                }
                return playing;
            }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        // A one-shot sound runs beside the source's own clip; nothing here tracks it.
        public void PlayOneShot(AudioClip c)
        {
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5f;
        public float startLifetime = 5f;
        bool playing;
        float startTime;

        // Emits for its duration (forever when looping); particles live on for their lifetime.
        public bool isPlaying { get { return playing && (loop || Time.time - startTime < duration); } }

        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                if (p.playing && (p.loop || Time.time - p.startTime < p.duration + p.startLifetime))
                {
                    return true;
                }
            }
            return false;
        }

        ParticleSystem[] Family(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                p.playing = true;
                p.startTime = Time.time;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem p in Family(withChildren))
            {
                p.playing = false;
            }
        }
    }

    public sealed class TerrainData : Object
    {
        public Vector3 size = new Vector3(2000f, 600f, 2000f);
    }

    public sealed class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Does nothing here; Unity combines the meshes under the root for static batching.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Draws nothing, unlike Unity.
        /// </summary>
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation) { }
    }
}
