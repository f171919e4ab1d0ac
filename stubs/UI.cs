// Stand-in of Unity UI, UnityEvents and TextMesh Pro: components that hold their text, colour and
// state; a UI object's transform is a RectTransform. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Canvas : Behaviour
    {
        internal override void OnAdded()
        {
            UI.Graphic.EnsureRect(this);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent Copy()
        {
            UnityEvent e = new UnityEvent();
            e.listeners.AddRange(listeners);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        internal static void EnsureRect(Component c)
        {
            if (!(c.transform is RectTransform))
            {
                Engine.SwapTransform(c.gameObject, new RectTransform());
            }
        }

        internal override void OnAdded()
        {
            EnsureRect(this);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        internal override void OnAdded()
        {
            Graphic.EnsureRect(this);
        }

        internal override void OnCloned()
        {
            // A clone keeps the listeners added by AddListener. Unity's Instantiate copies only
            // the persistent listeners, not those added at run time.
            onClick = onClick.Copy();
        }
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions { Left, Center }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36;
        public TextAlignmentOptions alignment;

        public UnityEngine.RectTransform rectTransform
        {
            get
            {
                EnsureRect(this);
                return (UnityEngine.RectTransform)transform;
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
