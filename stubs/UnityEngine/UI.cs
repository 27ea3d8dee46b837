// Stand-in for Unity's UI and event types (UnityEngine.UI, UnityEngine.Events): the widgets keep
// their state, a Button or Toggle calls its listeners, and a ToggleGroup keeps one toggle on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction call in listeners.ToList()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToList()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
        public TextAnchor alignment;
        public int resizeTextMaxSize = 40;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public bool interactable = true;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        // Runtime listeners are not copied by Instantiate.
        internal override Component Clone()
        {
            var clone = (Button)base.Clone();
            clone.onClick = new UnityEvent();
            return clone;
        }

        /// <summary>A user's click: only an active, enabled, interactable button answers.</summary>
        public void Click()
        {
            if (gameObject.activeInHierarchy && enabled && interactable) onClick.Invoke();
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Behaviour
    {
        bool on;
        ToggleGroup toggleGroup;
        public bool interactable = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }

        /// <summary>Fires onValueChanged only on a change; turning a grouped toggle on turns the others off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && toggleGroup != null)
                    foreach (Toggle other in toggleGroup.toggles.Where(t => t != this && !t.destroyed).ToList())
                        other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }

        internal override Component Clone()
        {
            var clone = (Toggle)base.Clone();
            clone.onValueChanged = new UnityEvent<bool>();
            clone.toggleGroup = null;
            clone.group = toggleGroup;
            return clone;
        }

        /// <summary>A user's click: a grouped toggle that is on stays on.</summary>
        public void Click()
        {
            if (!gameObject.activeInHierarchy || !enabled || !interactable || (on && toggleGroup != null)) return;
            isOn = !on;
        }
    }
}
