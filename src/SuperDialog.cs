/*
 * Hides and shows a dialog by switching components on and off rather than deactivating its
 * GameObject. Start collects the SpriteRenderers, Collider2Ds and MeshRenderers found in the
 * object and its children, disables them, and locates a NotificationAnimation. Show and Hide then
 * switch that fixed set together with the animation. Components added under the dialog after Start
 * are not in the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuperDialog : MonoBehaviour
{

    public NotificationAnimation Notification;

    List<SpriteRenderer> sprites;
    List<Collider2D> colliders;
    List<MeshRenderer> meshes;

    void Start()
    {
        sprites = new List<SpriteRenderer>();
        colliders = new List<Collider2D>();
        meshes = new List<MeshRenderer>();
        // GetComponentsInChildren without an argument skips inactive objects, so components on
        // children that are inactive at Start are never managed.
        foreach (SpriteRenderer sprite in transform.GetComponentsInChildren<SpriteRenderer>())
        {
            sprite.enabled = false;
            sprites.Add(sprite);
        }
        foreach (Collider2D collider in transform.GetComponentsInChildren<Collider2D>())
        {
            collider.enabled = false;
            colliders.Add(collider);
        }
        foreach (MeshRenderer mesh in transform.GetComponentsInChildren<MeshRenderer>())
        {
            mesh.enabled = false;
            meshes.Add(mesh);
        }

        // The animation is looked up in order: the inspector field, then this object, then its
        // children.
        if (Notification == null)
        {
            Notification = gameObject.GetComponent<NotificationAnimation>();

            if (Notification == null)
            {
                Notification = gameObject.GetComponentInChildren<NotificationAnimation>();
            }
        }
        Notification.enabled = false;
    }

    /// <summary>
    /// Show and Hide depend on Start having filled the lists; before that, the lists are null.
    /// </summary>
    public void Show()
    {
        Notification.enabled = true;
        foreach (SpriteRenderer sprite in sprites)
        {
            sprite.enabled = true;
        }
        foreach (Collider2D collider in colliders)
        {
            collider.enabled = true;
        }
        foreach (MeshRenderer mesh in meshes)
        {
            mesh.enabled = true;
        }
    }

    public void Hide()
    {
        Notification.enabled = false;
        foreach (SpriteRenderer sprite in sprites)
        {
            sprite.enabled = false;
        }
        foreach (Collider2D collider in colliders)
        {
            collider.enabled = false;
        }
        foreach (MeshRenderer mesh in meshes)
        {
            mesh.enabled = false;
        }
    }
}
