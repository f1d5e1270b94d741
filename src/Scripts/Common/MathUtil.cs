/*
 * Measures the signed angle, in degrees, between two vectors projected onto the plane normal to an
 * axis.
 */
using UnityEngine;

public static class MathUtil
{
    public static float AngleAroundAxis(Vector3 from, Vector3 to, Vector3 axis)
    {
        // Project the rotation planes.
        from -= Vector3.Project(from, axis);
        to -= Vector3.Project(to, axis);
        float angle = Vector3.Angle(from, to);
        // The angle is positive when Cross(from, to) points along axis, and zero also counts as
        // positive.
        return angle * (Vector3.Dot(axis, Vector3.Cross(from, to)) >= 0 ? 1 : -1);
    }
}
