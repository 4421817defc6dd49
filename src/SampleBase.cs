/*
 * Input helpers: GetWorldPos maps a screen point to where the main camera's ray crosses the z = 0
 * plane, and GetSwipeDirectionVector turns a FingerGestures swipe direction into a unit vector.
 */
using UnityEngine;

#pragma warning disable 219

public class SampleBase: MonoBehaviour
{
    public static Vector3 GetWorldPos( Vector2 screenPos )
    {
        var ray = Camera.main.ScreenPointToRay( screenPos );
        // This solves origin.z + s*direction.z = 0, so a camera at z = -10 looking along +z gives
        // s = 10.
        var s = -ray.origin.z / ray.direction.z;
        return ray.GetPoint( s );
    }
}


public class SwipeFingerGestures : MonoBehaviour
{
    void Start()
    {
    } 

    public static Vector3 GetSwipeDirectionVector( FingerGestures.SwipeDirection direction )
    {
        switch( direction )
        {
            case FingerGestures.SwipeDirection.Up:
                return Vector3.up;

            case FingerGestures.SwipeDirection.Right:
                return Vector3.right;

            case FingerGestures.SwipeDirection.Down:
                return Vector3.down;

            case FingerGestures.SwipeDirection.Left:
                return Vector3.left;
        }

        // Any direction other than the four cases is logged and mapped to the zero vector.
        Debug.LogError( "Unhandled swipe direction: " + direction );

        return Vector3.zero;
    }
}
