using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The joystick knob. Its parent is the base that TouchMove places at the press; dragging moves
/// the knob toward the pointer, within radius of the base, and TouchedAxis runs from -1 to 1.
/// </summary>
public class Joystick : MonoBehaviour
{
    public float radius = 100;

    public Vector2 TouchedAxis { get; private set; }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 offset = (Vector3)eventData.position - transform.parent.position;
        offset.z = 0;
        if (offset.magnitude > radius)
        {
            offset = offset.normalized * radius;
        }
        transform.position = transform.parent.position + offset;
        TouchedAxis = new Vector2(offset.x / radius, offset.y / radius);
    }

    /// <summary>
    /// Recentres the knob; eventData may be null.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localPosition = Vector3.zero;
        TouchedAxis = Vector2.zero;
    }
}
