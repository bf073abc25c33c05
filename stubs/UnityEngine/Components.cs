// Plain stand-in of the Unity engine's built-in components and assets; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        // The first active camera tagged "MainCamera".
        public static Camera main
        {
            // This checks only the tag and whether the object is active, unlike Unity, which also
            // requires the Camera component to be enabled.
            get { return GameObject.All.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // Orthographic projection: the view is 2*size high and 2*size*aspect wide around the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            float aspect = (float)Screen.width / Screen.height;
            // The projection here is always orthographic and ignores the camera's rotation, unlike
            // Unity, which uses the camera's projection and full transform.
            return new Vector3(offset.x / (2 * orthographicSize * aspect) + 0.5f, offset.y / (2 * orthographicSize) + 0.5f, offset.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 half = size * 0.5f;
                return new Bounds { min = transform.position - half, max = transform.position + half };
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        internal bool visible;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Font font;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color color) ? color : Color.white; }
    }

    public class Texture : Object
    {
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class Sprite : Object
    {
    }
}
