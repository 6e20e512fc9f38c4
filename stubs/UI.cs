// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events): no renderer, the components keep their values.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Component
    {
        public float value;
    }

    /// <summary>Its children stand one unit apart from left to right (see Transform.position).</summary>
    public class HorizontalLayoutGroup : Component { }

    public class Button : Component
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// The copy keeps the listeners added by AddListener, but Unity's Instantiate copies only
        /// serialized listeners, so a clone there starts without them.
        /// </summary>
        internal override void OnCloned()
        {
            var own = new ButtonClickedEvent();
            own.listeners.AddRange(onClick.listeners);
            onClick = own;
        }
    }
}
