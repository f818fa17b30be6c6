// Stand-in for Unity's uGUI (UnityEngine.UI: Button, Text) and UnityEngine.Events, as the SDK test screen uses them.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [System.Serializable]
    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        [System.Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }
        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }
        // NGUI-style input from the host reaches a uGUI button as a click.
        void OnClick() { if (enabled) clicked.Invoke(); }
    }

    public class Text : MonoBehaviour
    {
        public string textValue = "";
        public virtual string text { get { return textValue; } set { textValue = value; } }
    }
}
