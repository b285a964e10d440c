// Stand-in for the Unity engine's modules that the scripts use: UI, events, event system and scene
// management, and the namespaces that they only name in a using line.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray()) listener();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public string path => "Assets/Scenes/" + name + ".unity";
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame, as in Unity.
        public static void LoadScene(string sceneName) => Host.pending = sceneName;
        public static Scene GetSceneAt(int index) => new Scene { name = Host.scene };
    }
}

namespace UnityEngine.Rendering { internal class Placeholder { } }
namespace TMPro { internal class Placeholder { } }
namespace DG.Tweening { internal class Placeholder { } }
namespace P31.RestKit { internal class Placeholder { } }
