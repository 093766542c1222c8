/*
 * Checks QuaternionCamera by applying its rotations to vectors with the * operator and comparing
 * the results with the Near helpers from CameraTests, imported by using static. Casting to
 * UnityEngine.Quaternion lets the four-component Near inspect the raw components.
 */
using UnityEngine;
using Xunit;
using static CameraTests;

public class QuaternionCameraTests
{
    private static readonly Vector3 right = new Vector3(1, 0, 0);
    private static readonly Vector3 forward = new Vector3(0, 0, 1);
    private static readonly QuaternionCamera identity = new QuaternionCamera(0, 0, 0, 1);

    [Fact]
    public void BuiltRotationsTurnVectorsAsNamed()
    {
        // Turning 90 degrees about +y sends x' = cos·x + sin·z to 0 and z' = −sin·x + cos·z to −1,
        // so right becomes (0, 0, −1).
        Near(QuaternionCamera.AngleAxis(90, Vector3.up) * right, 0, 0, -1);
        Near(QuaternionCamera.Euler(0, 90, 0) * right, 0, 0, -1);
        Near(QuaternionCamera.FromToRotation(right, Vector3.up) * right, 0, 1, 0);
        var q = new QuaternionCamera(0, 0, 0, 1);
        // The target (2, 0, 0) is not a unit vector, and forward still lands on (1, 0, 0), so the
        // length of the target is expected to be ignored.
        q.SetFromToRotation(forward, new Vector3(2, 0, 0));
        Near(q * forward, 1, 0, 0);
        Near(QuaternionCamera.LookRotation(new Vector3(1, 1, 0)) * forward, 0.7071f, 0.7071f, 0);
        q.setLookRotation(new Vector3(0, 0, 2), new Vector3(1, 1, 0));
        Near(q * Vector3.up, 0.7071f, 0.7071f, 0);
        Near(q * forward, 0, 0, 1);
    }

    [Fact]
    public void InterpolationTakesTheShortWayAndRotateTowardsStepsInDegrees()
    {
        QuaternionCamera quarter = QuaternionCamera.AngleAxis(90, Vector3.up);
        QuaternionCamera threeQuarters = QuaternionCamera.AngleAxis(270, Vector3.up);
        // Halfway to 90 degrees is 45 degrees, and the half-angle of 22.5 degrees gives sin 0.3827
        // and cos 0.9239.
        Near((Quaternion)QuaternionCamera.Slerp(identity, quarter, 0.5f), 0, 0.3827f, 0, 0.9239f);
        // 270 degrees equals −90 degrees, so taking the short way gives −45 degrees and a negative
        // y component.
        Near((Quaternion)QuaternionCamera.Slerp(identity, threeQuarters, 0.5f), 0, -0.3827f, 0, 0.9239f);
        Near((Quaternion)QuaternionCamera.Slerp(identity, QuaternionCamera.AngleAxis(10, Vector3.up), 0.5f),
            0, 0.0436f, 0, 0.9981f);
        // A step of 10 degrees has a half-angle of 5 degrees, which gives sin 0.0872 and cos
        // 0.9962.
        Near((Quaternion)QuaternionCamera.RotateTowards(identity, quarter, 10), 0, 0.0872f, 0, 0.9962f);
        Near((Quaternion)QuaternionCamera.RotateTowards(identity, threeQuarters, 10), 0, -0.0872f, 0, 0.9962f);
        QuaternionCamera near = QuaternionCamera.AngleAxis(5, Vector3.up);
        // When the target is within the step, the test expects the very same target object back,
        // not a copy.
        Assert.Same(near, QuaternionCamera.RotateTowards(identity, near, 10));
        QuaternionCamera eight = QuaternionCamera.AngleAxis(8, Vector3.up);
        Assert.Same(eight, QuaternionCamera.RotateTowards(eight, eight, 10));
    }

    [Fact]
    public void InspectingGivesAngleAxisLengthAndAnInverseThatLeavesItsArgument()
    {
        QuaternionCamera quarter = QuaternionCamera.AngleAxis(90, Vector3.up);
        quarter.ToAngleAxis(out float angle, out Vector3 axis);
        Assert.Equal(90, angle, 3);
        Near(axis, 0, 1, 0);

        // The length is sqrt(0 + 0 + 9 + 16) = 5, and normalizing divides by it to give 0.6 and
        // 0.8.
        var q = new QuaternionCamera(0, 0, 3, 4);
        Assert.Equal(5, q.Length(), 3);
        q.Normalize();
        Near((Quaternion)q, 0, 0, 0.6f, 0.8f);

        QuaternionCamera inverse = QuaternionCamera.Inverse(quarter);
        Near(inverse * (quarter * right), 1, 0, 0);
        // quarter must still hold its own components after Inverse, which shows that Inverse does
        // not change its argument.
        Near((Quaternion)quarter, 0, 0.7071f, 0, 0.7071f);
    }

    [Fact]
    public void CastsToAndFromUnityQuaternionKeepTheComponents()
    {
        QuaternionCamera q = (QuaternionCamera)new Quaternion(1, 2, 3, 4);
        Near((Quaternion)q, 1, 2, 3, 4);
    }
}
