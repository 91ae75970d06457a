// A plain stand-in for the Unity engine, written from the scripts' calls: vectors, numbers, time and input.
using System;
using System.Collections.Generic;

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

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public static Vector2 up
        {
            get { return new Vector2(0f, 1f); }
        }

        public static Vector2 down
        {
            get { return new Vector2(0f, -1f); }
        }

        public static Vector2 left
        {
            get { return new Vector2(-1f, 0f); }
        }

        public static Vector2 right
        {
            get { return new Vector2(1f, 0f); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2})", this.x, this.y);
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        // t is clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        // Halves go to the even number, as in Unity.
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    /// <summary>
    /// Only the names match Unity's KeyCode. The numbers differ: Unity gives Space 32 and A 97.
    /// </summary>
    public enum KeyCode
    {
        None,
        A,
        D,
        F,
        R,
        Space,
        Escape,
        LeftArrow,
        RightArrow
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float fixedDeltaTime = 0.02f;

        // Set by the host each frame.
        public static float unscaledDeltaTime;

        // Set by the host while it runs the physics steps, whose deltaTime is fixedDeltaTime.
        public static bool inFixedTimeStep;

        public static float deltaTime
        {
            // Unity clamps deltaTime to Time.maximumDeltaTime, but this stub has no such cap.
            get { return inFixedTimeStep ? fixedDeltaTime : unscaledDeltaTime * timeScale; }
        }
    }

    // Answered from the keys that the host says are held this frame; down and up come from the change
    // since the frame before.
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();

        private static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static void SetHeldKeys(IEnumerable<KeyCode> keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !held.Contains(key) && before.Contains(key);
        }

        // The only button is "Jump", on Space.
        public static bool GetButtonDown(string buttonName)
        {
            return GetKeyDown(KeyCode.Space);
        }

        // The only axis is "Horizontal", with no smoothing.
        public static float GetAxis(string axisName)
        {
            return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
        }
    }
}
