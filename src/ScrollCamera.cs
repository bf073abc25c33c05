using UnityEngine;

public class ScrollCamera : MonoBehaviour
{
    private BoxCollider2D drawCollider;

    private void Awake()
    {
    }

    private void OnDisable()
    {
        // Putting the camera back at the origin means the next SetDrawCollider call starts from a
        // known place.
        transform.position = Vector3.zero;
    }

    private void Update()
    {
        // viewportMin gives the origin of the rect. The width and height are max minus min in
        // viewport units.
        Vector3 viewportMin = Camera.main.WorldToViewportPoint(drawCollider.bounds.min);
        Vector3 viewportMax = Camera.main.WorldToViewportPoint(drawCollider.bounds.max);
        // drawCollider must be set through SetDrawCollider before the first Update, because
        // nothing else assigns it.
        camera.rect = new Rect(viewportMin.x, viewportMin.y, viewportMax.x - viewportMin.x, viewportMax.y - viewportMin.y);
    }

    public void SetDrawCollider(BoxCollider2D collider)
    {
        drawCollider = collider;
    }

    public void SetDrawCollider(BoxCollider2D collider, Vector3 newPosition)
    {
        drawCollider = collider;
        transform.position = newPosition;
    }
}
