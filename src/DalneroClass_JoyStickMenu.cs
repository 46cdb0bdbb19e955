using UnityEngine;

/// <summary>
/// The on-screen steering stick: NGUI drags move its thumb sideways within its radius.
/// </summary>
public class DalneroClass_JoyStickMenu : MonoBehaviour
{
    public Transform thumb;

    public float radius = 100f;

    public float dalneroVib_JoyStickPosX
    {
        get { return thumb.localPosition.x / radius; }
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled)
        {
            return;
        }
        thumb.localPosition = new Vector3(Mathf.Clamp(thumb.localPosition.x + delta.x, -radius, radius), 0, 0);
    }

    void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            resetPos();
        }
    }

    public void resetPos()
    {
        thumb.localPosition = Vector3.zero;
    }
}
