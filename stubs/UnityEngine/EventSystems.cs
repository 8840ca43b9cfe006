// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// UnityEngine.EventSystems (uGUI event system). The host delivers pointer events by
// calling the handlers, as Unity's EventSystem does.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        GameObject selected;

        // The last enabled event system still alive.
        public static EventSystem current => systems.FindLast(e => e != null);
        public GameObject currentSelectedGameObject => selected;

        void OnEnable() => systems.Add(this);
        void OnDisable() => systems.Remove(this);

        // Sends OnDeselect to the previous selection and OnSelect to the new one.
        public void SetSelectedGameObject(GameObject go)
        {
            if (go == selected) return;
            var data = new BaseEventData(this);
            if (selected != null)
                foreach (var h in selected.GetComponents<IDeselectHandler>()) h.OnDeselect(data);
            selected = go;
            if (go != null)
                foreach (var h in go.GetComponents<ISelectHandler>()) h.OnSelect(data);
        }
    }

    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter;
        public GameObject pointerDrag { get; set; }
        // Unity derives it from the press raycast; here the host sets it.
        public Camera pressEventCamera { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
}
