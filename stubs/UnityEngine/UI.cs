// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events) and the blank placeholders for
// sprites, audio and animators. Nothing is drawn: Image and Text keep their values and take the
// touches that land on their rect.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy(Dictionary<Object, Object> map);
    }

    /// <summary>
    /// Listeners wired in the scene or prefab (AddPersistentListener, a stand-in call that plays
    /// the editor's part) are copied with the object; those added at run time are not.
    /// </summary>
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> persistent = new List<UnityAction>();
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in persistent.ToArray()) call();
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        /// <summary>As Unity's Instantiate: a listener on an object of the copied tree calls its copy.</summary>
        internal override UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction call in persistent)
                copy.persistent.Add(call.Target is Object o && map.TryGetValue(o, out Object target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length = 1;
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        /// <summary>Nothing sounds here.</summary>
        public void Play() { }

        /// <summary>As Unity: a "One shot audio" object that lives as long as the clip.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip == null ? 0 : clip.length * Math.Max(Time.timeScale, 0.01f));
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go ? go.GetComponent<Camera>() : null;
            }
        }

        // The canvas is an overlay: screen and world points are the same.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    /// <summary>An overlay canvas: world positions are screen pixels.</summary>
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
        {
            return rect.rect.Contains(rect.InverseTransformPoint(screenPoint));
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>What a touch can land on: an enabled Image or Text on an active object.</summary>
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable) onClick.Invoke();
        }
        public void OnPointerDown(PointerEventData eventData) { }
        public void OnPointerUp(PointerEventData eventData) { }
    }

    /// <summary>Lays the children out in rows of constraintCount cells, from the top.</summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(260, 160);
        public int constraintCount = 3;

        private void LateUpdate()
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).localPosition = new Vector3((i % constraintCount - (constraintCount - 1) / 2f) * cellSize.x, cellSize.y - i / constraintCount * cellSize.y, 0);
        }
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1;
        [SerializeField] private float m_Value;

        public float value
        {
            get => m_Value;
            set => m_Value = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}
