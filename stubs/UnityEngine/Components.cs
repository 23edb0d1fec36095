// Stands in for Unity's animator, navigation agent, particles, camera, input, UI, materials and scene
// loading: a plain stand-in with only what the scripts and the host call (see README.md).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, E, F, Q, S, W, LeftArrow, RightArrow, UpArrow, DownArrow, LeftControl, Mouse0 }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.Mouse;

        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key) && !Engine.keysBefore.Contains(key);

        public static bool GetMouseButton(int button) => Held(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => !Engine.Keys.Contains(KeyCode.Mouse0 + button) && Engine.keysBefore.Contains(KeyCode.Mouse0 + button);

        public static bool GetButton(string buttonName) => buttonName == "Fire1" && (Held(KeyCode.Mouse0) || Held(KeyCode.LeftControl));

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow)
            : axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow) : 0;

        static bool Held(KeyCode key) => Engine.Keys.Contains(key);

        static float Axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2) =>
            (Held(plus) || Held(plus2) ? 1 : 0) - (Held(minus) || Held(minus2) ? 1 : 0);
    }

    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        List<Clip> clips = new List<Clip>();

        record Clip(string Parameter, int Value, float Length, (float time, string method)[] Events)
        {
            public float At;
        }

        public void SetFloat(string name, float value) => parameters[name] = value;

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;

        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;

        // Host: a clip looped while the integer parameter holds the value, sending its events by name.
        public void AddClip(string parameter, int value, float length, params (float time, string method)[] events) =>
            clips.Add(new Clip(parameter, value, length, events));

        internal void Play()
        {
            foreach (var clip in clips)
            {
                if (GetInteger(clip.Parameter) != clip.Value)
                {
                    clip.At = 0;
                    continue;
                }
                float from = clip.At, to = from + Engine.Step;
                foreach (var e in clip.Events)
                    if (e.time >= from && e.time < to || e.time < to - clip.Length) Engine.Send(gameObject, e.method);
                clip.At = to >= clip.Length ? to - clip.Length : to;
            }
        }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            copy.clips = clips.Select(c => c with { At = 0 }).ToList();
            return copy;
        }
    }

    public class ParticleSystem : Component
    {
        internal bool isPlaying;

        public void Play() => isPlaying = true;
    }

    // Looks straight down and is orthographic.
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, transform.position.y, pos.y), new Vector3(0, -1, 0));
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => Engine.Shaders.Contains(name) ? new Shader { name = name } : null;
    }

    public class Material : Object
    {
        public Material(Shader shader) { }
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.Load(index);

        public static void Quit() => Engine.Quit = true;
    }
}

namespace UnityEngine.AI
{
    // Walks a straight line to its destination: there is no navmesh.
    public class NavMeshAgent : Component
    {
        public bool isStopped;
        public float speed = 3.5f;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        internal void Move()
        {
            if (isStopped || !hasPath) return;
            var way = destination - transform.position;
            float left = way.magnitude, step = speed * Engine.Step;
            transform.position = left <= step ? destination : transform.position + way * (step / left);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
