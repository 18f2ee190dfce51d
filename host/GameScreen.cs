// host/'s text screen: the active texts, the sprites of active images, the bars' fill and the
// active buttons, numbered. Objects parked off the canvas (x <= -400) are left out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class GameScreen
{
    static string last;

    public static List<Button> Shown { get; } = new List<Button>();

    // Prints the screen when it changed (a bar's fill alone doesn't count), or when forced.
    public static void Show(bool force)
    {
        var buttons = new List<Button>();
        string screen = Render(buttons, false);
        if (screen == last && !force) return;
        last = screen;
        Shown.Clear();
        Shown.AddRange(buttons);
        Console.Write(Render(new List<Button>(), true));
    }

    public static string Render(List<Button> buttons, bool fills)
    {
        var text = new StringBuilder("==== " + Engine.sceneName + " ====\n");
        // An open dialog (a panel with a CanvasGroup) covers what lies under it.
        GameObject dialog = Engine.Objects.LastOrDefault(g => g.activeInHierarchy && g.GetComponent<CanvasGroup>() != null);
        foreach (GameObject go in Engine.Objects)
            if (dialog == null ? go.transform.parent == null : go == dialog) Add(go, text, buttons, fills);
        return text.ToString();
    }

    static void Add(GameObject go, StringBuilder text, List<Button> buttons, bool fills)
    {
        if (!go.activeSelf || go.transform is RectTransform rect && rect.anchoredPosition.x <= -400) return;
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            buttons.Add(button);
            text.AppendLine("  [" + buttons.Count + "] " + Label(go.transform));
            return;
        }
        Text label = go.GetComponent<Text>();
        if (label != null && !string.IsNullOrEmpty(label.text)) text.AppendLine(label.text);
        Image image = go.GetComponent<Image>();
        if (image != null && image.sprite != null) text.AppendLine("<" + image.sprite.name + ">");
        if (image != null && fills && go.name.EndsWith("Bar")) text.AppendLine(go.name + ": " + Math.Round(image.fillAmount * 100) + "%");
        for (int i = 0; i < go.transform.childCount; i++) Add(go.transform.GetChild(i).gameObject, text, buttons, fills);
    }

    // A button's label: the first text in it.
    public static string Label(Transform t)
    {
        Text label = t.GetComponent<Text>();
        for (int i = 0; label == null && i < t.childCount; i++) label = t.GetChild(i).GetComponent<Text>();
        return label?.text;
    }
}
