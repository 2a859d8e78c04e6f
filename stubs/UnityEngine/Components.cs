// Stand-in for the Unity engine: the camera, colliders, sprites and text assets that the game's
// scripts use. Art is blank: a sprite is only a name.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first active camera of the loaded scene.</summary>
        public static Camera main =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>The camera looks along +z and a screen point is the world point of the same x and y.</summary>
        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public class Collider : Component
    {
        /// <summary>Hits the box round its object when the object is active and within maxDistance.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!gameObject.activeInHierarchy || ray.direction.z == 0) return false;
            var distance = (transform.position.z - ray.origin.z) / ray.direction.z;
            var point = ray.origin + ray.direction * distance;
            if (distance < 0 || distance > maxDistance || !transform.Covers(point)) return false;
            hitInfo = new RaycastHit { point = point, distance = distance };
            return true;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    /// <summary>The engine runs onClick when the left button is let go over the button's object.</summary>
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}
