// Stand-in for Unity's built-in components and services that the game's scripts use. Each keeps
// what it is told so that it can be read back; none renders, simulates physics or plays sound.
// PlayerPrefs keeps its values in a file, so progress carries over to the next run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The camera on the first active object tagged MainCamera.</summary>
        public static Camera main => Engine.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class Collider2D : Component { }
    public class Collision { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Unity's CharacterController.Move stops at colliders and returns collision flags, but
        /// this one adds the motion straight to the position, with no collision and no result.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component
    {
        /// <summary>The sum of the forces added so far.</summary>
        public Vector3 force;
        /// <summary>
        /// Unity feeds an added force into the body's velocity, but here it is only summed into
        /// force and nothing moves.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Terrain : Component
    {
        /// <summary>The terrain is flat at this height.</summary>
        public float height;
        public static Terrain activeTerrain => Object.FindObjectOfType<Terrain>();
        /// <summary>
        /// The position is ignored, so every point gives the same flat height, unlike Unity, which
        /// samples the heightmap under the point's x and z.
        /// </summary>
        public float SampleHeight(Vector3 worldPosition) => height;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void Play(string stateName) => state = stateName;
    }

    public enum PlayMode { StopSameLayer, StopAll }
    public enum WrapMode { Default, Once, Loop }

    public class AnimationState
    {
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip last played or faded in.</summary>
        public string clip;
        /// <summary>
        /// A name with no state gives a new, empty state here, where Unity gives null.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        /// <summary>
        /// This always returns true, but Unity returns false when there is no clip to play.
        /// </summary>
        public bool Play(string animation, PlayMode mode) { clip = animation; return true; }
        public void CrossFade(string animation) => clip = animation;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + (clip ? clip.name : gameObject.name));
        }

        public void Stop() => isPlaying = false;
    }

    public class EllipsoidParticleEmitter : Component
    {
        public bool emit;
    }

    /// <summary>Walks straight toward its destination at speed each frame, over flat ground: heights are not compared.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public bool isStopped;
        bool hasPath;
        /// <summary>0 until a destination is set, as in Unity.</summary>
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, Ground) : 0;
        Vector3 Ground => new Vector3(destination.x, transform.position.y, destination.z);

        /// <summary>
        /// This always returns true, but Unity returns false when the destination can't be
        /// requested.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return hasPath = true; }
        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;

        void Update()
        {
            if (!isStopped) transform.position = Vector3.MoveTowards(transform.position, Ground, speed * Time.deltaTime);
        }
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>Loads Resources/NAME.png beside the program; null where there is no such file.</summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;

        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(string key) => pressed[key.ToLowerInvariant()] = Time.frameCount + 1;
        /// <summary>
        /// This is true only in the one frame the press was set for, but Unity's GetKey stays true
        /// every frame the key is held.
        /// </summary>
        public static bool GetKey(string name) => pressed.TryGetValue(name, out var frame) && frame == Time.frameCount;
        public static bool GetKeyDown(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static string loadedLevelName => Engine.activeScene;
        /// <summary>Prints the address; nothing is opened.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    /// <summary>Unity's defaults for missing keys (0, 0, ""); Save writes the file at path.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(path, Values.Select(p =>
            p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: only named by a using directive, so nothing here does anything.</summary>
    public static class Advertisement { }
}
