// Stand-in for the Unity engine, not the engine: vectors, angles, input, randomness, logging, saved
// values and the application, with only the members that src/ and the host's part call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>
    /// Keeps the Euler angles it was given, with no quaternion arithmetic; each reads in 0–360.
    /// </summary>
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };

        public Vector3 eulerAngles => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public enum KeyCode { A, D, Space }

    public static class Input
    {
        static HashSet<object> next = new HashSet<object>(), down = new HashSet<object>();

        /// <summary>
        /// Holds a KeyCode or a named button down for the next frame only.
        /// </summary>
        public static void Press(object keyOrButton) => next.Add(keyOrButton);

        internal static void NextFrame()
        {
            down = next;
            next = new HashSet<object>();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float value => generator.Next(1 << 24) / (float)(1 << 24);

        public static int Range(int min, int max) => min + (int)(value * (max - min));

        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in memory for the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
