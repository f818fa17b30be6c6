// The SDK test screen ("Testing", started with `dotnet run --project host Testing`): the Testing
// script, the button list it fills (rlButtons) and the hidden button template whose first child
// holds the title.
using UnityEngine;
using UnityEngine.UI;

public static class TestingScene
{
    public static void Build()
    {
        GameObject canvas = global::Build.Obj("Canvas");
        Testing s = global::Build.Add<Testing>(canvas);
        s.rlButtons = new GameObject("Buttons", typeof(RectTransform)).transform;
        s.rlButtons.SetParent(canvas.transform);
        GameObject template = new GameObject("Button", typeof(RectTransform));
        template.transform.SetParent(canvas.transform);
        s.btnTemplate = global::Build.Add<Button>(template);
        GameObject title = new GameObject("Text", typeof(RectTransform));
        title.transform.SetParent(template.transform);
        global::Build.Add<Text>(title);
    }
}
