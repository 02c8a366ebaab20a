// Stand-in for the Unity engine: vector maths.
// It does no rendering, physics simulation or sound output.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        // Moves current toward target by maxDistanceDelta at most
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + toTarget * (maxDistanceDelta / distance);
        }

        // A critically damped spring toward target, solved exactly over one frame of Time.deltaTime
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unity approximates the exponential with a polynomial and clamps any overshoot past
            // the target; this stub does neither, so values differ slightly from Unity's.
            float omega = 2f / smoothTime;
            float decay = (float)Math.Exp(-omega * Time.deltaTime);
            Vector3 offset = current - target;
            Vector3 change = (currentVelocity + offset * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - change * omega) * decay;
            return target + (offset + change) * decay;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }
}
