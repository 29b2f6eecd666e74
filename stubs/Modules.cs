// A plain stand-in for the Unity engine's UI, AI and scene modules.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed;
        public Vector3 velocity;
        Vector3 destination, at;
        bool walking;

        public void SetDestination(Vector3 target) => (destination, walking) = (target, true);
        public void Move(Vector3 offset) => transform.position = at = at + offset;
        public void Warp(Vector3 position) => transform.position = at = position;

        /// <summary>
        /// Walks straight at full speed from the first frame, whereas Unity's agent follows a
        /// NavMesh path and accelerates.
        /// </summary>
        void Update()
        {
            if (!walking)
                return;
            var way = destination - at;
            walking = way.magnitude > speed * Time.deltaTime;
            velocity = walking ? way.normalized * speed : new Vector3();
            Move(walking ? velocity * Time.deltaTime : way);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static System.Action[] scenes;
        public static System.Action loading;

        // Loads in the next frame, as in the engine.
        public static void LoadScene(int sceneBuildIndex) => loading = scenes[sceneBuildIndex];
    }
}
