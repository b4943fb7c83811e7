// Stand-in for the Unity engine's cameras, 2D physics, art, sound and animation. Nothing is drawn
// or heard: art and sound are named placeholders, an AudioSource records what it played, an
// Animator keeps the parameters it was given, and EncodeToPNG writes a valid blank PNG.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public static Camera main { get { return Host.FindAll<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }
        public static int allCamerasCount { get { return Host.FindAll<Camera>().Count(c => c.enabled); } }

        float PixelsPerUnit { get { return rect.height * Screen.height / (2f * orthographicSize); } }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float cx = (rect.x + rect.width / 2) * Screen.width, cy = (rect.y + rect.height / 2) * Screen.height;
            Vector3 p = transform.position;
            // This maps points only as an orthographic camera with no rotation would; Unity also
            // handles rotated and perspective cameras.
            return new Vector3(p.x + (position.x - cx) / PixelsPerUnit, p.y + (position.y - cy) / PixelsPerUnit, p.z + position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float cx = (rect.x + rect.width / 2) * Screen.width, cy = (rect.y + rect.height / 2) * Screen.height;
            Vector3 p = transform.position;
            return new Vector3(cx + (position.x - p.x) * PixelsPerUnit, cy + (position.y - p.y) * PixelsPerUnit, position.z - p.z);
        }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Renderer : Component
    {
        Material _material;
        /// <summary>
        /// The first read makes a new empty Material named after the renderer; Unity's getter
        /// copies the renderer's shared material and names the copy after it.
        /// </summary>
        public Material material { get { return _material ?? (_material = new Material { name = name }); } set { _material = value; } }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        internal override void OnCloned() { _material = null; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
        public void Apply() { }
        /// <summary>
        /// Nothing is copied in this stub, so the texture stays blank; Unity reads the screen
        /// pixels into it.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            WriteInt(header, width); WriteInt(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            var raw = new byte[(width * 3 + 1) * height];
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Fastest, true)) z.Write(raw, 0, raw.Length);
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            WriteInt(s, (int)~crc);
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; } = new Rect(0, 0, 100, 100);
        public Texture2D texture { get; internal set; }
        public float pixelsPerUnit { get { return 100f; } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is dropped in this stub; Unity keeps it on the sprite.
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class GUI
    {
        public static Color color { get; set; }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        internal List<string> played = new List<string>();
        internal bool isPlaying;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public void Play() { isPlaying = true; played.Add(clip == null ? null : clip.name); }
        /// <summary>
        /// The volumeScale argument is ignored; Unity plays the clip at that volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip == null ? null : clip.name); }
        public void Stop() { isPlaying = false; }
        internal override void OnCloned() { played = new List<string>(); }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        internal List<string> triggers = new List<string>();
        internal Dictionary<string, int> integers = new Dictionary<string, int>();
        internal double time;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetInteger(string name, int value) { integers[name] = value; }
        public void SetTime(double time) { this.time = time; }
        internal override void OnCloned() { triggers = new List<string>(triggers); integers = new Dictionary<string, int>(integers); }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position, s = transform.lossyScale;
            float hw = Math.Abs(size.x * s.x) / 2, hh = Math.Abs(size.y * s.y) / 2;
            return p.x >= c.x - hw && p.x <= c.x + hw && p.y >= c.y - hh && p.y <= c.y + hh;
        }
        internal bool Overlaps(BoxCollider2D o)
        {
            Vector3 a = transform.position, sa = transform.lossyScale, b = o.transform.position, sb = o.transform.lossyScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(size.x * sa.x) + Math.Abs(o.size.x * sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(size.y * sa.y) + Math.Abs(o.size.y * sb.y);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            // Only enabled box colliders are tested, and their rotation is ignored; Unity tests
            // every kind of 2D collider and takes rotation into account.
            return Host.FindAll<BoxCollider2D>()
                .Where(b => b.enabled && (layerMask & (1 << b.gameObject.layer)) != 0 && b.Contains(point))
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
        }
    }
}
