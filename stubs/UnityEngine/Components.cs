// Stand-in for the Unity engine, not the engine: the physics, animation, UI and scene members that
// src/ calls, holding values only. Nothing is simulated; the host reports contacts by SendMessage.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
    }

    public class DistanceJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scenes in build order, each as the code that builds it.
        /// </summary>
        public static List<Action> scenes = new List<Action>();

        /// <summary>
        /// Removes every object of the loaded scene, then builds scene sceneBuildIndex.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            Engine.destroys.Clear();
            Engine.coroutines.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
