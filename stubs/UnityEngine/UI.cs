// Stand-in for UnityEngine.UI (Text, Button, Image) and the events a button calls
// (UnityEngine.Events): what the game's scripts and the example use of them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                Engine.Run(() => call());
            }
        }

        /// <summary>
        /// A copy whose listeners call the objects that target maps theirs to.
        /// </summary>
        internal UnityEvent Copy(Func<object, object> target)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            copy.listeners.AddRange(listeners.Select(call => call.Target == null ? call
                : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target(call.Target), call.Method)));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}
