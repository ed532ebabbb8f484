// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): controls keep their
// values and raise their events; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void RemoveAllListeners() => calls.Clear();

        public void Invoke()
        {
            foreach (var call in calls.ToList())
            {
                call();
            }
        }
    }

    /// <summary>
    /// Unlike Unity's UnityEvent&lt;T0&gt;, this stub has no RemoveListener or RemoveAllListeners,
    /// so listeners can only be added.
    /// </summary>
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in calls.ToList())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }

namespace UnityEngine.SceneManagement { internal static class NamespaceMarker { } }

namespace UnityEngine.SocialPlatforms { internal static class NamespaceMarker { } }

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";

        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        private Sprite overrideSpriteValue;

        public Sprite sprite { get; set; }

        public Sprite overrideSprite
        {
            get => overrideSpriteValue ?? sprite;
            set => overrideSpriteValue = value;
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float current;

        /// <summary>
        /// Setting minValue or maxValue here leaves the current value as it is, unlike Unity, which
        /// clamps the value to the new range again and may raise onValueChanged.
        /// </summary>
        public float minValue { get; set; } = 0;

        public float maxValue { get; set; } = 1;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float value
        {
            get => current;
            set
            {
                var clamped = System.Math.Clamp(value, minValue, maxValue);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(current);
                }
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private int current;

        public List<OptionData> options { get; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; } = new DropdownEvent();

        public int value
        {
            get => current;
            set
            {
                var clamped = options.Count == 0 ? 0 : System.Math.Clamp(value, 0, options.Count - 1);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(current);
                }
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
        }

        public void AddOptions(List<string> texts) => options.AddRange(texts.Select(t => new OptionData(t)));
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);

        public Vector2 spacing { get; set; }
    }
}
