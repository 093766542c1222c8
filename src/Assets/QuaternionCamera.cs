/*
 * Stores a rotation as four float components and offers Unity-style quaternion operations on it:
 * building one from Euler angles, an angle and axis, a pair of directions or a look direction,
 * then normalizing, measuring angles, interpolating, inverting and rotating vectors. The static
 * builders create an instance with all components zero and fill its fields. The instance setters
 * overwrite the object's own fields instead. Slerp hands close rotations to Lerp, and
 * RotateTowards combines Angle with Slerp. Explicit casts convert to and from Unity's Quaternion
 * so the results can be assigned to transforms.
 */
using System;
using UnityEngine;

public class QuaternionCamera : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    public float w;
    // constructor
    public QuaternionCamera(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    /// <summary>
    /// Recovers the angle in degrees as 2·acos(w), and each axis component as that component
    /// divided by sin(angle/2); e.g. (0, 0.7071, 0, 0.7071) gives acos(0.7071) = 45°, so the angle
    /// is 90° and the axis is (0, 1, 0).
    /// </summary>
    public void ToAngleAxis(out float angle, out Vector3 axis)
    {
        //assume q is normalized
        angle = 2 * Mathf.Acos(this.w) * Mathf.Rad2Deg;
        //assume angle != 2npi
        axis.x = this.x / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
        axis.y = this.y / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
        axis.z = this.z / Mathf.Sin(angle * Mathf.Deg2Rad / 2);
    }
   
    /// <summary>
    /// The cross product is the axis scaled by |a||b|·sinθ, and w is |a||b|·(1 + cosθ); these are
    /// proportional to the half-angle pair (sin θ/2, cos θ/2), so normalizing yields the rotation,
    /// e.g. (1,0,0)→(0,1,0) gives (0,0,1,1), normalized to (0,0,0.7071,0.7071), a 90° turn about z.
    /// </summary>
    public void SetFromToRotation(Vector3 fromDirection, Vector3 toDirection)
    {
        Vector3 axis = Vector3.Cross(fromDirection, toDirection);
       
        this.x = axis.x;
        this.y = axis.y;
        this.z = axis.z;
        this.w = Mathf.Sqrt(
            fromDirection.magnitude * fromDirection.magnitude * toDirection.magnitude * toDirection.magnitude) + Vector3.Dot(fromDirection, toDirection);
        this.Normalize();
    }
   
    /// <summary>
    /// Uses world up as the up hint.
    /// </summary>
    public void setLookRotation(
        Vector3 view)
    {
        this.setLookRotation(
            view, Vector3.up);
    }

    /// <summary>
    /// Rebuilds an orthonormal basis (right = up×view, then up = view×right) and converts the
    /// matrix with columns right, up, view to a quaternion: w = √(1+trace)/2, and x, y, z come from
    /// off-diagonal differences divided by 4w; view (0,0,1) with up (0,1,0) gives trace 3, w = 1
    /// and the identity.
    /// </summary>
    public void setLookRotation(
        Vector3 view,
        Vector3 up)
    {
        view = view.normalized;
        Vector3 right = Vector3.Cross(up, view).normalized;
        up = Vector3.Cross(view, right);
        this.w = Mathf.Sqrt(1f + right.x + up.y + view.z) * 0.5f;
        float oneOverFourW = 1f / (4f * this.w);
        this.x = (up.z - view.y) * oneOverFourW;
        this.y = (view.x - right.z) * oneOverFourW;
        this.z = (right.y - up.x) * oneOverFourW;
    }


    /// <summary>
    /// Angles are in degrees; each axis contributes a half-angle cosine and sine, combined into one
    /// product; e.g. Euler(90,0,0) gives c1 = s1 = 0.7071, so the result is (0.7071, 0, 0, 0.7071),
    /// a 90° turn about x.
    /// </summary>
    public static QuaternionCamera Euler(float x, float y, float z)
    {
        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        float c1 = Mathf.Cos(x * Mathf.Deg2Rad * 0.5f);
        float c2 = Mathf.Cos(y * Mathf.Deg2Rad * 0.5f);
        float c3 = Mathf.Cos(z * Mathf.Deg2Rad * 0.5f);
        float s1 = Mathf.Sin(x * Mathf.Deg2Rad * 0.5f);
        float s2 = Mathf.Sin(y * Mathf.Deg2Rad * 0.5f);
        float s3 = Mathf.Sin(z * Mathf.Deg2Rad * 0.5f);

        float c2c3 = c2 * c3;
        float s2s3 = s2 * s3;

        q.w = c1 * c2c3 + s1 * s2s3;
        q.x = s1 * c2c3 - c1 * s2s3;
        q.y = c1 * s2 * c3 + s1 * c2 * s3;
        q.z = c1 * c2 * s3 - s1 * s2 * c3;
        return q;
    }
    // a.Normalize()	
    public void Normalize()
    {
        float norm = Length();
        float normRcp = 1.0f / norm;
        this.x *= normRcp;
        this.y *= normRcp;
        this.z *= normRcp;
        this.w *= normRcp;
    }

    // a.Length()
    public float Length()
    {
        return Mathf.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z + this.w * this.w);
    }

    public static float Dot(QuaternionCamera a, QuaternionCamera b)
    {
        return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
    }

    /// <summary>
    /// The dot of unit quaternions is the cosine of half the angle between them; Abs treats q and
    /// -q as the same rotation, and Min keeps rounding above 1 out of Acos. E.g. identity against
    /// (0,0.7071,0,0.7071) gives acos(0.7071) = 45°, doubled to 90°.
    /// </summary>
    public static float Angle(QuaternionCamera a, QuaternionCamera b)
    {
        return Mathf.Acos(Math.Min(Math.Abs(Dot(a, b)), 1f)) * 2 * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The axis is used as given, so the result has unit length only when the axis does;
    /// AngleAxis(90, up) gives (0, 0.7071, 0, 0.7071).
    /// </summary>
    public static QuaternionCamera AngleAxis(float angle, Vector3 axis)
    {
        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        q.w = Mathf.Cos(angle * Mathf.Deg2Rad / 2);
        q.x = axis.x * Mathf.Sin(angle * Mathf.Deg2Rad / 2);
        q.y = axis.y * Mathf.Sin(angle * Mathf.Deg2Rad / 2);
        q.z = axis.z * Mathf.Sin(angle * Mathf.Deg2Rad / 2);

        return q;
    }

    /// <summary>
    /// Same computation as SetFromToRotation, returned in a new instance.
    /// </summary>
    public static QuaternionCamera FromToRotation(Vector3 fromDirection, Vector3 toDirection)
    {
     
        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        Vector3 axis = Vector3.Cross(fromDirection, toDirection);

        q.x = axis.x;
        q.y = axis.y;
        q.z = axis.z;
        q.w = Mathf.Sqrt(
            fromDirection.magnitude * fromDirection.magnitude * toDirection.magnitude * toDirection.magnitude) + Vector3.Dot(fromDirection, toDirection);
        q.Normalize();
        return q;
    }

    /// <summary>
    /// Same basis-to-quaternion conversion as setLookRotation, returned in a new instance.
    /// </summary>
    public static QuaternionCamera LookRotation(Vector3 forward, Vector3 upwards)
    {
        forward = forward.normalized;
        Vector3 right = Vector3.Cross(upwards, forward).normalized;
        upwards = Vector3.Cross(forward, right);
        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        q.w = Mathf.Sqrt(1f + right.x + upwards.y + forward.z) * 0.5f;
        float oneOverFourW = 1f / (4f * q.w);
        q.x = (upwards.z - forward.y) * oneOverFourW;
        q.y = (forward.x - right.z) * oneOverFourW;
        q.z = (right.y - upwards.x) * oneOverFourW;

        return q;
    }

    // added this since there was no overload without upward
    public static QuaternionCamera LookRotation(Vector3 forward)
    {
        return LookRotation(forward, Vector3.up);
    }
    public static QuaternionCamera Slerp(QuaternionCamera fromQuarternion, QuaternionCamera toQuarternion, float t)
    {
        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        float[] target = new float[4];
        float theta;
        //source: http://www.geometrictools.com/Documentation/Quaternions.pdf
        float cosAlpha = (fromQuarternion.x * toQuarternion.x + fromQuarternion.y * toQuarternion.y +
                          fromQuarternion.z * toQuarternion.z + fromQuarternion.w * toQuarternion.w);
        // q and -q are the same rotation; flipping the target when the dot is negative makes the
        // blend follow the shorter arc.
        if (cosAlpha < 0)
        {
            cosAlpha = -cosAlpha;
            target[0] = -toQuarternion.x;
            target[1] = -toQuarternion.y;
            target[2] = -toQuarternion.z;
            target[3] = -toQuarternion.w;

        }
        else
        {
            target[0] = toQuarternion.x;
            target[1] = toQuarternion.y;
            target[2] = toQuarternion.z;
            target[3] = toQuarternion.w;
        }

        // Close rotations go to Lerp, which avoids dividing by a tiny sinθ; otherwise the weights
        // are sin((1-t)θ)/sinθ and sin(tθ)/sinθ, e.g. θ = 45° and t = 0.5 gives both ≈
        // 0.3827/0.7071 ≈ 0.541.
        if (1.0 - cosAlpha > 0.05)
        {
            theta = Mathf.Acos(cosAlpha);
            float sin_theta = Mathf.Sin(theta);
            float v1 = Mathf.Sin((1.0f - t) * theta) / sin_theta;
            float v2 = Mathf.Sin(t * theta) / sin_theta;

            q.x = v1 * fromQuarternion.x + v2 * target[0];
            q.y = v1 * fromQuarternion.y + v2 * target[1];
            q.z = v1 * fromQuarternion.z + v2 * target[2];
            q.w = v1 * fromQuarternion.w + v2 * target[3];

        }
        else
        {
            // Passes the unflipped target, since Lerp repeats the sign check itself.
            return Lerp(fromQuarternion, toQuarternion, t);
        }

        return q;
    }

    //source: https://www.gamedev.net/forums/topic/163964-qlerp-when-and-how-often-is-it-useful/
    public static QuaternionCamera Lerp(QuaternionCamera fromQuarternion, QuaternionCamera toQuarternion, float t)
    {

        QuaternionCamera q = new QuaternionCamera(0, 0, 0, 0);
        float[] target = new float[4];
        //source: http://www.geometrictools.com/Documentation/Quaternions.pdf
        float cosAlpha = (fromQuarternion.x * toQuarternion.x + fromQuarternion.y * toQuarternion.y +
                          fromQuarternion.z * toQuarternion.z + fromQuarternion.w * toQuarternion.w);
        if (cosAlpha < 0)
        {
            cosAlpha = -cosAlpha;
            target[0] = -toQuarternion.x;
            target[1] = -toQuarternion.y;
            target[2] = -toQuarternion.z;
            target[3] = -toQuarternion.w;

        }
        else
        {
            target[0] = toQuarternion.x;
            target[1] = toQuarternion.y;
            target[2] = toQuarternion.z;
            target[3] = toQuarternion.w;
        }

        // Plain component-wise blend with no renormalization, so the length sags between the
        // endpoints; identity to (0,0.7071,0,0.7071) at t = 0.5 gives (0, 0.354, 0, 0.854), length
        // ≈ 0.924.
        float v1 = 1.0f - t;
        float v2 = t;

        q.x = v1 * fromQuarternion.x + v2 * target[0];
        q.y = v1 * fromQuarternion.y + v2 * target[1];
        q.z = v1 * fromQuarternion.z + v2 * target[2];
        q.w = v1 * fromQuarternion.w + v2 * target[3];


        return q;

    }

    /// <summary>
    /// Moves at most maxDegreesDelta by slerping the matching fraction; e.g. a 90° gap with a 30°
    /// step gives t = 1/3. A gap below the step returns the target instance itself.
    /// </summary>
    public static QuaternionCamera RotateTowards(QuaternionCamera fromQuarternion, QuaternionCamera toQuarternion,
        float maxDegreesDelta)
    {
        float angle = Angle(fromQuarternion, toQuarternion);
        if (angle < maxDegreesDelta)
            return toQuarternion;

        return Slerp(fromQuarternion, toQuarternion, maxDegreesDelta / angle);
    }
    public static QuaternionCamera Inverse(QuaternionCamera rotation)
    {
        // Works on a copy so the caller's object keeps its values.
        rotation = new QuaternionCamera(rotation.x, rotation.y, rotation.z, rotation.w);
        // Conjugate divided by the squared norm; for a unit quaternion m is 1 and this is just the
        // conjugate.
        float m = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;

        rotation.x = -rotation.x;
        rotation.y = -rotation.y;
        rotation.z = -rotation.z;
        rotation.x /= m;
        rotation.y /= m;
        rotation.z /= m;
        rotation.w /= m;

        return rotation;
    }

    /// <summary>
    /// Expands the rotation matrix of quat (valid as a rotation for unit length) and applies it to
    /// vec; e.g. (0,0.7071,0,0.7071) maps (1,0,0) to (0,0,-1).
    /// </summary>
    public static Vector3 operator *(QuaternionCamera quat, Vector3 vec)
    {

        float x2 = quat.x * 2f;
        float y2 = quat.y * 2f;
        float z2 = quat.z * 2f;
        float xx2 = quat.x * x2;
        float yy2 = quat.y * y2;
        float zz2 = quat.z * z2;
        float xy2 = quat.x * y2;
        float xz2 = quat.x * z2;
        float yz2 = quat.y * z2;
        float wx2 = quat.w * x2;
        float wy2 = quat.w * y2;
        float wz2 = quat.w * z2;
        Vector3 result;
        result.x = (1f - (yy2 + zz2)) * vec.x + (xy2 - wz2) * vec.y + (xz2 + wy2) * vec.z;
        result.y = (xy2 + wz2) * vec.x + (1f - (xx2 + zz2)) * vec.y + (yz2 - wx2) * vec.z;
        result.z = (xz2 - wy2) * vec.x + (yz2 + wx2) * vec.y + (1f - (xx2 + yy2)) * vec.z;
        return result;
    }

    /// <summary>
    /// Both casts copy the four components unchanged.
    /// </summary>
    public static explicit operator Quaternion(QuaternionCamera quaternion)
    {

        return new Quaternion(quaternion.x, quaternion.y, quaternion.z, quaternion.w);
    }
    public static explicit operator QuaternionCamera(Quaternion quart)
    {
        return new QuaternionCamera(quart.x, quart.y, quart.z, quart.w);
    }
}
