// Stand-in for the Unity engine's value types and static services (vectors, rotations,
// random numbers, time, input, screen, log), with only the members that the game calls.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    // Rotations of a 2D game: kept as Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Whole numbers from min up to max, max left out.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return max < min ? -Range(-min, -max) : random.Next(min, max);
        }

        public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // Set by the host's part. A touch counts as mouse button 0, as Unity simulates it.
    public static class Input
    {
        public static bool anyKeyDown;
        public static Vector3 mousePosition;
        public static bool[] mouseButtons = new bool[3];
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
    }

    public static class Screen
    {
        public static int width = 1024;
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
