// Stand-in for Unity's touch input (Input, Touch) and its event system (UnityEngine.EventSystems):
// the host presses, moves and releases fingers; each touch is hit-tested against the topmost
// Image or Text and sent where Unity's input module and ExecuteEvents send it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static Vector3 accel = new Vector3(0, -1, 0);

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>The phone's acceleration in g; upright it reads (0, -1, 0). Set by the host.</summary>
        public static Vector3 acceleration => accel;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// The event system passed in is dropped here; Unity's BaseEventData keeps it, and its
        /// currentInputModule and selectedObject read through it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public bool eligibleForClick { get; set; }
    }

    public class EventSystem : Behaviour
    {
        private static readonly Dictionary<int, PointerEventData> pointers = new Dictionary<int, PointerEventData>();

        internal static void Clear()
        {
            pointers.Clear();
            Input.touches.Clear();
        }

        /// <summary>The topmost enabled Image or Text on an active object whose rect holds the point.</summary>
        private static GameObject RaycastAll(Vector2 position)
        {
            // The last match in World.AllObjects order becomes the hit. Unity's GraphicRaycaster
            // instead sorts hits by canvas sort order and graphic depth, so overlapping graphics
            // can resolve differently here.
            GameObject hit = null;
            foreach (GameObject go in World.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Graphic g in go.GetComponents<Graphic>())
                    if (g.enabled && g.raycastTarget && Contains((RectTransform)go.transform, position)) hit = go;
            }
            return hit;
        }

        private static bool Contains(RectTransform rt, Vector2 position)
        {
            Vector3 s = rt.lossyScale;
            return s.x != 0 && s.y != 0 && RectTransformUtility.RectangleContainsScreenPoint(rt, position);
        }

        internal static void Press(int id, Vector2 position)
        {
            if (pointers.ContainsKey(id)) Release(id, position);
            SetTouch(id, position);
            var data = new PointerEventData(null) { pointerId = id, position = position, eligibleForClick = true };
            pointers[id] = data;
            GameObject hit = RaycastAll(position);
            EnterExit(data, hit);
            GameObject pressed = ExecuteHierarchy<IPointerDownHandler>(hit, h => h.OnPointerDown(data));
            if (pressed == null) pressed = GetEventHandler<IPointerClickHandler>(hit);
            data.pointerPress = pressed;
            data.pointerDrag = GetEventHandler<IDragHandler>(hit);
        }

        internal static void Move(int id, Vector2 position)
        {
            if (!pointers.TryGetValue(id, out PointerEventData data)) return;
            data.delta = position - data.position;
            data.position = position;
            SetTouch(id, position);
            EnterExit(data, RaycastAll(position));
            // Any non-zero movement sends OnDrag at once here, and nothing sends OnBeginDrag or
            // OnEndDrag. Unity's input module waits until the pointer has moved past
            // EventSystem.pixelDragThreshold, then calls OnBeginDrag before the first OnDrag.
            if (data.pointerDrag == null || data.delta == Vector2.zero) return;
            // A drag that another object handles ends the press, as Unity's input module does.
            if (data.pointerPress != data.pointerDrag)
            {
                Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
                data.eligibleForClick = false;
                data.pointerPress = null;
            }
            Execute<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
        }

        internal static void Release(int id, Vector2 position)
        {
            if (!pointers.TryGetValue(id, out PointerEventData data)) return;
            if (position != data.position) Move(id, position);
            data.delta = Vector2.zero;
            GameObject hit = RaycastAll(position);
            EnterExit(data, hit);
            Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            GameObject clickHandler = GetEventHandler<IPointerClickHandler>(hit);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
            EnterExit(data, null);
            pointers.Remove(id);
            Input.touches.RemoveAll(t => t.fingerId == id);
        }

        private static void SetTouch(int id, Vector2 position)
        {
            int i = Input.touches.FindIndex(t => t.fingerId == id);
            var touch = new Touch { fingerId = id, position = position };
            if (i < 0) Input.touches.Add(touch);
            else Input.touches[i] = touch;
        }

        /// <summary>Exit for the old objects the pointer left, enter for the new ones, as Unity does.</summary>
        private static void EnterExit(PointerEventData data, GameObject hit)
        {
            GameObject old = data.pointerEnter;
            if (old == hit) return;
            List<GameObject> oldChain = Chain(old), newChain = Chain(hit);
            foreach (GameObject go in oldChain.Where(g => !newChain.Contains(g)))
                Execute<IPointerExitHandler>(go, h => h.OnPointerExit(data));
            data.pointerEnter = hit;
            foreach (GameObject go in newChain.Where(g => !oldChain.Contains(g)))
                Execute<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
        }

        private static List<GameObject> Chain(GameObject go)
        {
            var chain = new List<GameObject>();
            for (Transform t = go ? go.transform : null; t != null; t = t.parent) chain.Add(t.gameObject);
            return chain;
        }

        private static List<T> Handlers<T>(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return new List<T>();
            return go.components.Where(c => c is T && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToList();
        }

        private static bool Execute<T>(GameObject go, Action<T> call)
        {
            List<T> handlers = Handlers<T>(go);
            foreach (T h in handlers)
            {
                try { call(h); }
                catch (Exception e) { Debug.LogError(e); }
            }
            return handlers.Count > 0;
        }

        private static GameObject GetEventHandler<T>(GameObject go)
        {
            for (Transform t = go ? go.transform : null; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }

        private static GameObject ExecuteHierarchy<T>(GameObject go, Action<T> call)
        {
            GameObject target = GetEventHandler<T>(go);
            if (target != null) Execute(target, call);
            return target;
        }
    }
}
