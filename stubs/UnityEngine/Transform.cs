// Plain stand-in of the Unity engine's Transform: world position is the parent's position plus
// the local one (no rotation or scale is applied).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position, and turns the object on or off with it.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                bool was = gameObject.activeInHierarchy;
                Attach(value);
                position = world;
                if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        // Finds a child by name, or a deeper one by a path such as "a/b".
        public Transform FindChild(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
                if ((found = found.children.FirstOrDefault(c => c.gameObject.name == name)) == null) return null;
            return found;
        }

        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        internal override Component CloneFor(GameObject owner)
        {
            Transform clone = (Transform)base.CloneFor(owner);
            clone.parentTransform = null;
            clone.children = new List<Transform>();
            return clone;
        }
    }
}
