// The one small helper for building placeholder objects, in scenes, prefabs and tests.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Ui
{
    /// <summary>
    /// An object named name under parent (null: a root) at local position (x, y), sized w x h,
    /// holding the given components. The size is set before the components are added, as a
    /// BoxCollider2D takes the object's size when added.
    /// </summary>
    public static GameObject Make(string name, Transform parent, float x, float y, float w, float h, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>A Text object showing text.</summary>
    public static Text Label(string name, Transform parent, float x, float y, float w, float h, string text)
    {
        Text label = Make(name, parent, x, y, w, h, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A 240 x 120 button (Image + Button + more) whose child 0 is a Text reading label, or the name.</summary>
    public static Button Button(string name, Transform parent, float x, float y, string label = null, params Type[] more)
    {
        GameObject go = Make(name, parent, x, y, 240, 120, typeof(Image), typeof(Button));
        Label("Label", go.transform, 0, 0, 240, 120, label ?? name);
        foreach (Type type in more) go.AddComponent(type);
        return go.GetComponent<Button>();
    }
}
