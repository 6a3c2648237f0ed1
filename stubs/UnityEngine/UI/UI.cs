// Stand-in for UnityEngine.UI (not Unity): the UI components hold their values and run their events;
// nothing is drawn. A Button runs onClick when tapped (UnityEngine.StandIn.Pointer.Tap).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual Material material { get => m_Material; set => m_Material = value; }
        public RectTransform rectTransform => (RectTransform)transform;

        /// <summary>Sizes the element to its content (an Image to its sprite).</summary>
        public virtual void SetNativeSize() { }

        /// <summary>Fills the mesh that would be drawn (nothing is drawn: the mesh is cleared).</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();
    }

    /// <summary>The vertices of a graphic's mesh (none are made: nothing is drawn).</summary>
    public class VertexHelper
    {
        public void Clear() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }

        /// <summary>Nothing is laid out: every character of the text counts as visible.</summary>
        public TextGenerator cachedTextGenerator => new TextGenerator(m_Text.Length);
    }

    public class TextGenerator
    {
        internal TextGenerator(int visible) => characterCountVisible = visible;
        public int characterCountVisible { get; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private Type m_Type;

        public Type type { get => m_Type; set => m_Type = value; }

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        public override void SetNativeSize()
        {
            // Takes the sprite's rect size as it is, with no pixels-per-unit scaling and no change
            // to the anchors, both of which Unity's Image applies.
            if (m_Sprite != null) rectTransform.sizeDelta = m_Sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0, 0, 1, 1);
        public Texture texture { get => m_Texture; set => m_Texture = value; }
        public Rect uvRect { get => m_UVRect; set => m_UVRect = value; }

        public override void SetNativeSize()
        {
            // Uses the full texture size and ignores uvRect, where Unity scales the width and
            // height by the uvRect's size.
            if (m_Texture != null) rectTransform.sizeDelta = new Vector2(m_Texture.width, m_Texture.height);
        }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        internal bool IsInteractable() => m_Interactable && isActiveAndEnabled;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        public void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so any click runs onClick; Unity's Button answers only the
            // left pointer button.
            if (IsInteractable()) m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Like Button, this ignores eventData and flips on any button, where Unity's Toggle
            // answers only the left button; there is also no toggle group here.
            if (IsInteractable()) isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        /// <summary>The value, in the slider's range 0..1.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                // The range is always 0..1 because this stub has no minValue, maxValue or
                // wholeNumbers, which set the range and rounding in Unity's Slider.
                var v = Mathf.Clamp01(value);
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = "";
        [SerializeField] private Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType;
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>Shown while the text is empty.</summary>
        public Graphic placeholder { get => m_Placeholder; set => m_Placeholder = value; }
        /// <summary>What may be typed (held; the host types the text as it is).</summary>
        public ContentType contentType { get => m_ContentType; set => m_ContentType = value; }

        public string text
        {
            get => m_Text;
            set
            {
                value ??= "";
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] private RectTransform m_HandleRect;
        [SerializeField] private float m_Value;
        public RectTransform handleRect { get => m_HandleRect; set => m_HandleRect = value; }
        /// <summary>The handle's position, 0..1.</summary>
        public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
    }

    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] private RectTransform m_Content;
        public RectTransform content { get => m_Content; set => m_Content = value; }
        /// <summary>
        /// This is a plain stored value that starts at 1; Unity's works it out from the content's
        /// position and moves the content when it is set.
        /// </summary>
        public float verticalNormalizedPosition { get; set; } = 1f;
    }

    /// <summary>Lays out nothing; holds its settings.</summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }

        [SerializeField] private int m_ConstraintCount = 2;
        [SerializeField] private Corner m_StartCorner;
        [SerializeField] private TextAnchor m_ChildAlignment;
        /// <summary>
        /// Any value is kept as given, where Unity raises values below 1 to 1.
        /// </summary>
        public int constraintCount { get => m_ConstraintCount; set => m_ConstraintCount = value; }
        public Corner startCorner { get => m_StartCorner; set => m_StartCorner = value; }
        public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }
    }

    /// <summary>Lays out nothing; holds its sizes.</summary>
    public class LayoutElement : MonoBehaviour
    {
        public float minWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
    }

    /// <summary>Scales nothing; holds its settings.</summary>
    public class CanvasScaler : MonoBehaviour
    {
        /// <summary>0 matches the reference width, 1 the height.</summary>
        public float matchWidthOrHeight { get; set; }
    }

    /// <summary>A text effect: holds its color.</summary>
    public class Shadow : MonoBehaviour
    {
        [SerializeField] private Color m_EffectColor = new Color(0, 0, 0, 0.5f);
        public Color effectColor { get => m_EffectColor; set => m_EffectColor = value; }
    }

    public class Outline : Shadow { }

    /// <summary>A list of options to choose one from; it holds them.</summary>
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public OptionData(string text) => this.text = text;
        }

        [SerializeField] private System.Collections.Generic.List<OptionData> m_Options = new System.Collections.Generic.List<OptionData>();

        public System.Collections.Generic.List<OptionData> options { get => m_Options; set => m_Options = value; }
    }
}
