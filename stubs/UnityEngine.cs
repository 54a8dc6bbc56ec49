// A plain stand-in for the Unity engine, with the called members only.
// A coroutine goes on from its wait at the next MonoBehaviour.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A method name that no component has is skipped silently here, whereas Unity's
        /// SendMessage logs an error by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public struct Vector3
    {
        public float x;
    }

    public class Transform
    {
        public Vector3 localPosition;
    }

    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        static List<IEnumerator> waiting = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            routine.MoveNext();
            waiting.Add(routine);
        }

        /// <summary>
        /// Each waiting coroutine advances one step and is then dropped, so a second yield is never
        /// resumed; Unity keeps resuming a coroutine until it ends and honours WaitForSeconds.
        /// </summary>
        public static void Frame()
        {
            waiting.ForEach(routine => routine.MoveNext());
            waiting.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    // Saved as key=value lines in PlayerPrefs.txt, read once and written on each set.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }

        public static string GetString(string key)
        {
            return HasKey(key) ? values[key] : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        /// <summary>
        /// The file is rewritten on every set, whereas Unity writes PlayerPrefs to disk on Save or
        /// on quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(FileName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
