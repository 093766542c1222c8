// Plays the Unity engine's part for theCamera: one line of standard input is one frame of input,
// Update is called once a frame, and the camera's position and rotation are printed after it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

var camera = new theCamera();
int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    Engine.Frame(camera, line);
    Vector3 p = camera.transform.position;
    Quaternion q = camera.transform.localRotation;
    Console.WriteLine($"{++frame}: position {Engine.Show(p.x, p.y, p.z)} rotation {Engine.Show(q.x, q.y, q.z, q.w)}");
}

public static class Engine
{
    /// <summary>
    /// Found once by name as a non-public instance method; if Update became public, this would be
    /// null and every Frame would throw.
    /// </summary>
    private static readonly MethodInfo update =
        typeof(theCamera).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);

    // tokens: W A S D (held this frame), click (right mouse button down), mouse=DX,DY (mouse movement)
    public static void Frame(theCamera camera, string line)
    {
        // Input is reset on every line, so a key held over several frames must be repeated on each
        // line.
        Input.held.Clear();
        Input.buttonsDown.Clear();
        Input.mouseX = Input.mouseY = 0;
        // Fixed 0.1 s frame: a speed of 5 units per second moves 0.5 per frame.
        Time.deltaTime = 0.1f;
        foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] mouse = token.StartsWith("mouse=") ? token.Substring(6).Split(',') : new string[0];
            if (token is "W" or "A" or "S" or "D")
                Input.held.Add(Enum.Parse<KeyCode>(token));
            else if (token == "click")
                Input.buttonsDown.Add(1);
            else if (mouse.Length == 2 && float.TryParse(mouse[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
                     && float.TryParse(mouse[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
            {
                // Summed, so "mouse=1,0 mouse=2,0" gives mouseX 3.
                Input.mouseX += dx;
                Input.mouseY += dy;
            }
            else
                Console.Error.WriteLine($"frame input skipped, cannot read: {token}");
        }
        update.Invoke(camera, null);
    }

    public static string Show(params float[] values) =>
        "(" + string.Join(", ", values.Select(v => (MathF.Round(v, 3) + 0f).ToString(CultureInfo.InvariantCulture))) + ")";
}
