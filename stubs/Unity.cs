// Stand-in for the Unity engine: only the members that store.cs and the start call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        public bool activeSelf = true;
        readonly List<MonoBehaviour> components = new();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        // Calls the named method, private ones too, on each component.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A component that lacks the method is skipped silently, whereas Unity's
                // SendMessage by default logs an error when no component receives the message.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public static class Application
    {
        public static string productName = Assembly.GetEntryAssembly().GetName().Name;
    }

    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft
    }

    public static class Screen
    {
        /// <summary>
        /// Setting orientation here only stores the value, while Unity would also rotate the device
        /// screen.
        /// </summary>
        public static ScreenOrientation orientation;
    }

    public class AndroidJavaObject
    {
    }

    // The device is not rebuilt: reaches the class of the same full name in stubs/.
    public class AndroidJavaClass
    {
        readonly Type type;
        public AndroidJavaClass(string className) => type = Type.GetType(className);
        public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
        public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
        public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
    }
}

namespace UnityEngine.UI
{
    public class Button
    {
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Networking
{
}

namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text;
    }
}
