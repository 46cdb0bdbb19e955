using UnityEngine;

public static class DalneroClass_PTools_
{
    const float EPSILON = 0.0001f;

    public static bool isFloatEqual(float a, float b)
    {
        // True when the two differ by less than 0.0001, so 1.00005 equals 1.
        return Mathf.Abs(a - b) < EPSILON;
    }
}
