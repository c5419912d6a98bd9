// Stand-in for the Unity engine: the frame loop that the host calls, with the scripts' lifecycle,
// coroutines, simple 2D physics and box contacts, and scene loading. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static string loading;
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        // While a scene is being built, OnEnable waits until all of its objects are wired.
        static List<MonoBehaviour> enabling;

        /// <summary>Takes an original out of the scene: it only serves to be copied.</summary>
        public static GameObject Prefab(GameObject original)
        {
            Leave(original);
            return original;
        }

        /// <summary>One frame: Starts, Updates, coroutines, physics and contacts, then the end of frame.</summary>
        public static void Step(float seconds)
        {
            Load();
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Runs(s)))
            {
                script.Send("Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                // Every yield waits one frame whatever it returns, so WaitForSeconds or
                // WaitForEndOfFrame resumes next frame in this stub, unlike Unity, which waits as
                // the yielded object says.
                if (!Runs(coroutine.owner) || !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            Move(Time.deltaTime);
            Touch();
            foreach (GameObject gameObject in destroying)
            {
                // A destroyed object only leaves the scene here, with no OnDisable or OnDestroy
                // sent, unlike Unity, which sends both.
                gameObject.transform.SetParent(null);
                Leave(gameObject);
            }
            destroying.Clear();
            Load();
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.inScene && script.gameObject.activeInHierarchy;
        }

        internal static void Join(GameObject gameObject)
        {
            gameObject.inScene = true;
            objects.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Join(child.gameObject);
            }
        }

        static void Leave(GameObject gameObject)
        {
            gameObject.inScene = false;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Leave(child.gameObject);
            }
        }

        internal static void Enable(MonoBehaviour script)
        {
            if (enabling != null)
            {
                enabling.Add(script);
            }
            else if (Runs(script))
            {
                script.Send("OnEnable");
            }
        }

        internal static void EnableTree(GameObject gameObject)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Enable(script);
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                EnableTree(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine));
            }
        }

        static void Load()
        {
            if (loading == null)
            {
                return;
            }
            string name = loading;
            loading = null;
            // The old scene's objects only leave the list, with no OnDisable or OnDestroy, unlike
            // Unity, which sends both on unloading.
            foreach (GameObject gameObject in objects.Where(o => !Kept(o)).ToList())
            {
                Leave(gameObject);
            }
            SceneManager.active = name;
            enabling = new List<MonoBehaviour>();
            SceneManager.scenes[name]();
            List<MonoBehaviour> built = enabling;
            enabling = null;
            foreach (MonoBehaviour script in built.Distinct())
            {
                Enable(script);
            }
        }

        static bool Kept(GameObject gameObject)
        {
            return gameObject.keep || (gameObject.transform.parent != null && Kept(gameObject.transform.parent.gameObject));
        }

        static void Move(float deltaTime)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => !b.isKinematic))
            {
                // Bodies pass through each other in this stub and overlaps only raise messages,
                // unlike Unity, which also pushes solid colliders apart; gravity here acts once
                // per frame rather than on a fixed physics step.
                body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
            }
        }

        /// <summary>
        /// Overlapping boxes get Enter on the first frame, Stay while it lasts and Exit when it ends:
        /// trigger messages if either is a trigger, collision messages otherwise.
        /// </summary>
        static void Touch()
        {
            List<BoxCollider2D> boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                        Tell(boxes[i], boxes[j], Has(contacts, boxes[i], boxes[j]) ? "Stay" : "Enter");
                    }
                }
            }
            foreach (var (a, b) in contacts.Where(p => !Has(now, p.Item1, p.Item2)))
            {
                Tell(a, b, "Exit");
            }
            contacts = now;
        }

        static bool Has(HashSet<(Collider2D, Collider2D)> pairs, Collider2D a, Collider2D b)
        {
            return pairs.Contains((a, b)) || pairs.Contains((b, a));
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector2 sa = a.Extent, sb = b.Extent;
            return Math.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 < sa.y + sb.y;
        }

        static void Tell(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            foreach (var (to, other) in new[] { (a, b), (b, a) })
            {
                bool live = phase == "Exit" || (to.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy);
                if (to.gameObject.inScene && live)
                {
                    foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                    {
                        script.Send(message, trigger ? other : new Collision2D(other));
                    }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>The host registers how to build each scene by name.</summary>
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string active;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName))
            {
                Engine.loading = sceneName;
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered");
            }
        }
    }
}
