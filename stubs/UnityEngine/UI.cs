// Stand-in for UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events and UnityEngine.SceneManagement:
// UI components as plain holders (the host clicks, types and drags), and scene loading at the end of the frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }
    public class Button : Selectable { }
    public class Toggle : Selectable
    {
        public bool isOn;
    }
    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        public float minValue;
        public float maxValue = 1;
        public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
    }
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }
    public class InputField : Selectable
    {
        public string text = "";
    }
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static string activeScene = "";
        /// <summary>Raised after a scene load, once the old scene's objects are gone; the host builds the new scene's objects here.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>At the end of the frame: every root not kept by DontDestroyOnLoad goes, then sceneLoaded.</summary>
        public static void LoadScene(string sceneName) => World.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = activeScene };
        internal static void RaiseLoaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        internal static void Clear() { activeScene = ""; sceneLoaded = null; }
    }
}
