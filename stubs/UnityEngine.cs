// Stand-in for the Unity engine (UnityEngine): a scene of live GameObjects kept in memory, with only
// the members that the game's scripts and the host (example/) call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones the hierarchy; fields of the clone that referred into the original point at the clone's parts.
		public static GameObject Instantiate(GameObject original)
		{
			Dictionary<object, object> clones = new Dictionary<object, object>();
			GameObject clone = Copy(original, clones);
			clone.name = original.name + "(Clone)";
			foreach (Component component in clones.Values.OfType<Component>())
			{
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = field.GetValue(component);
					if (value != null && clones.TryGetValue(value, out object mine)) field.SetValue(component, mine);
				}
			}
			clone.Wake();
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<object, object> clones)
		{
			GameObject clone = new GameObject(original.name, original.transform.GetType());
			clone.tag = original.tag;
			clone.m_ActiveSelf = original.m_ActiveSelf;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localScale = original.transform.localScale;
			if (clone.transform is RectTransform rect) rect.sizeDelta = ((RectTransform)original.transform).sizeDelta;
			clones[original] = clone;
			clones[original.transform] = clone.transform;
			foreach (Component component in original.m_Components.Skip(1))
			{
				Component copy = component.Copy(clone);
				clones[component] = copy;
				clone.m_Components.Add(copy);
			}
			foreach (Transform child in original.transform)
			{
				Copy(child.gameObject, clones).transform.Attach(clone.transform);
			}
			return clone;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed in this stub: a component passed here fails the
			// cast and throws, whereas Unity removes just that component.
			Engine.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Destroyed;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			m_Components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components.Where(type => type != typeof(RectTransform)))
			{
				AddComponent(type);
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_ActiveSelf = value;
			Wake();
		}

		public T GetComponent<T>() where T : Component
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			m_Components.Add(component);
			Wake();
			return component;
		}

		// Calls every method of that name, private ones too, on the object's components.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in m_Components.ToArray())
			{
				received |= Engine.Call(component, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(obj => obj.tag == tag && obj.activeInHierarchy).ToArray();
		}

		// Awake runs once, when a component is first active in the hierarchy; its Start waits for the next frame.
		internal void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (Component component in m_Components.Where(component => !component.m_Awoken).ToArray())
			{
				component.m_Awoken = true;
				Engine.starting.Add(component);
				Engine.Call(component, "Awake", null);
			}
			foreach (Transform child in transform.m_Children.ToArray())
			{
				child.gameObject.Wake();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool m_Awoken;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.m_Awoken = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Transform parent { get { return m_Parent; } }

		/// <summary>
		/// worldPositionStays is ignored and the local position is always kept. Unity does this
		/// only for false; with true, Unity changes the local position to keep the world position.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Attach(parent);
			gameObject.Wake();
		}

		internal void Attach(Transform parent)
		{
			m_Parent?.m_Children.Remove(this);
			m_Parent = parent;
			parent?.m_Children.Add(this);
		}

		public Transform Find(string name)
		{
			// Only direct children are searched, by exact name, so a path such as "A/B" matches
			// nothing here, whereas Unity follows such a path down the hierarchy.
			return m_Children.FirstOrDefault(child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// For the host: the names of the objects whose sound was played, in order.
		public static readonly List<string> played = new List<string>();
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, with no clip or length involved; in Unity it turns
			// false by itself when the clip ends.
			isPlaying = true;
			played.Add(gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild;

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum SystemLanguage { English, Arabic }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static SystemLanguage systemLanguage;
		public static NetworkReachability internetReachability;
	}

	public static class PlayerPrefs
	{
		// For the host: Save writes the values here, in the system's temporary folder, outside the repository.
		public static readonly string filePath = Path.Combine(Path.GetTempPath(), "PlayerPrefs.txt");
		static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>();

		public static void SetString(string key, string value)
		{
			s_Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(filePath, s_Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	// For the host: runs the frames and empties the scene.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> starting = new List<Component>();
		internal static readonly List<Action> tweens = new List<Action>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();

		// Pending Starts, then tweens, then destroys.
		public static void RunFrame()
		{
			// Start runs for every component whose object is active, whatever its enabled flag,
			// whereas Unity calls Start on a behaviour only once it is enabled.
			foreach (Component component in starting.Where(component => component.gameObject.activeInHierarchy).ToArray())
			{
				starting.Remove(component);
				Call(component, "Start", null);
			}
			Action[] ending = tweens.ToArray();
			tweens.Clear();
			foreach (Action end in ending)
			{
				end();
			}
			foreach (GameObject obj in destroying.ToArray())
			{
				obj.transform.Attach(null);
				Remove(obj);
			}
			destroying.Clear();
		}

		public static void Clear()
		{
			objects.Clear();
			starting.Clear();
			tweens.Clear();
			destroying.Clear();
			AudioSource.played.Clear();
		}

		static void Remove(GameObject obj)
		{
			obj.m_Destroyed = true;
			objects.Remove(obj);
			starting.RemoveAll(component => component.gameObject == obj);
			foreach (Transform child in obj.transform)
			{
				Remove(child.gameObject);
			}
		}

		internal static bool Call(Component component, string methodName, object value)
		{
			bool found = false;
			foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(method => method.Name == methodName))
			{
				found = true;
				object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			return found;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}

// Empty: the scripts name these namespaces in `using` lines only.
namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
	}
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
	}
}
