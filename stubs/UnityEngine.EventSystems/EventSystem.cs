// Stand-in for UnityEngine.EventSystems (not the real library): handler interfaces and a Click that delivers pointer events.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    /// <summary>Base of the UI components, with the lifecycle messages as overridable members.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public abstract class BaseInputModule : UIBehaviour { }

    /// <summary>
    /// Reads no input, so pointer events come only from EventSystem.Click, whereas Unity's module
    /// polls mouse and touch each frame.
    /// </summary>
    public class StandaloneInputModule : BaseInputModule { }

    public class EventSystem : UIBehaviour
    {
        /// <summary>
        /// A click on target as the input module delivers it: pointer down, up and click, each to the
        /// first object from target upward with an active and enabled handler. False when nothing took it.
        /// </summary>
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            // The data has no position, button or press object, so handlers see none of what
            // Unity's input module would fill in.
            var data = new PointerEventData(null);
            bool down = ExecuteHierarchy<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            bool up = ExecuteHierarchy<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            bool click = ExecuteHierarchy<IPointerClickHandler>(target, h => h.OnPointerClick(data));
            return down || up || click;
        }

        static bool ExecuteHierarchy<T>(GameObject target, Action<T> call) where T : class
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                var handlers = new List<T>();
                foreach (var c in t.gameObject.GetComponents<Component>())
                    if (c is T h && (c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy)) handlers.Add(h);
                if (handlers.Count == 0) continue;
                foreach (var h in handlers)
                {
                    if (h is Behaviour b && !b.isActiveAndEnabled) continue;
                    try { call(h); }
                    catch (Exception e) { Console.Error.WriteLine(e); }
                }
                return true;
            }
            return false;
        }
    }
}
