// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// Part A - UnityEngine.UI (uGUI, legacy Text/InputField/Dropdown).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get => throw null; set => throw null; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get => throw null; set => throw null; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get => throw null; set => throw null; }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get => throw null; set => throw null; }
        public int fontSize { get => throw null; set => throw null; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get => throw null; set => throw null; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get => throw null; set => throw null; }
    }

    public class InputField : Selectable
    {
        public string text { get => throw null; set => throw null; }
        public bool isFocused => throw null;
        public Text textComponent { get => throw null; set => throw null; }
    }

    public class Slider : Selectable
    {
        public virtual float value { get => throw null; set => throw null; }
    }

    public class Scrollbar : Selectable
    {
        public float value { get => throw null; set => throw null; }
    }

    public class Toggle : Selectable { }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public Text captionText { get => throw null; set => throw null; }
        public DropdownEvent onValueChanged { get => throw null; set => throw null; }
    }
}
