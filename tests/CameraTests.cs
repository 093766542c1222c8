/*
 * Drives theCamera through Engine.Frame, which treats each call as one frame with deltaTime 0.1,
 * and checks the resulting position and rotation to three decimal places.
 */
using UnityEngine;
using Xunit;

// Input is static: the camera tests stay in this one class, which xunit runs one test at a time.
public class CameraTests
{
    /// <summary>
    /// xunit builds a new CameraTests for each test, so every test starts with a fresh camera;
    /// Engine.Frame clears the static Input at the start of each frame.
    /// </summary>
    private readonly theCamera camera = new theCamera();

    /// <summary>
    /// Assert.Equal with precision 3 rounds both values to three decimals before comparing, so
    /// 0.7071 and 0.70711 both become 0.707.
    /// </summary>
    internal static void Near(Vector3 actual, float x, float y, float z)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
        Assert.Equal(z, actual.z, 3);
    }

    internal static void Near(Quaternion actual, float x, float y, float z, float w)
    {
        Near(new Vector3(actual.x, actual.y, actual.z), x, y, z);
        Assert.Equal(w, actual.w, 3);
    }

    [Fact]
    public void WasdPansTheTargetThatTheCameraFollows()
    {
        Engine.Frame(camera, "W");
        Near(camera.transform.position, 0, 0, 1);
        Engine.Frame(camera, "A");
        Near(camera.transform.position, -1, 0, 1);
        Engine.Frame(camera, "S");
        Near(camera.transform.position, -1, 0, 0);
        Engine.Frame(camera, "D");
        Near(camera.targetPosition, 0, 0, 0);
        Near(camera.transform.position, 0, 0, 0);
    }

    [Fact]
    public void RightClickSwitchesToFlyThroughAndBackToTheTarget()
    {
        Engine.Frame(camera, "W");
        Engine.Frame(camera, "click W");
        Near(camera.transform.position, 0, 0, 2.5f);
        Engine.Frame(camera, "click");
        Near(camera.transform.position, 0, 0, 1);
    }

    [Fact]
    public void FlyThroughMouseTurnsPitchStopsAt90AndWMovesAlongForwardPerSecond()
    {
        // A turn of 90 degrees about y is (0, sin 45°, 0, cos 45°), which is (0, 0.7071, 0,
        // 0.7071).
        Engine.Frame(camera, "click mouse=6,0");
        Near(camera.transform.localRotation, 0, 0.7071f, 0, 0.7071f);
        Engine.Frame(camera, "mouse=0,10 W");
        Near(camera.transform.position, 0, 1.5f, 0);
    }
}
