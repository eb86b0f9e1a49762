// Stand-in for the UnityEngine game engine, which cannot run here: its UI widgets. Nothing is drawn.
using System;

namespace UnityEngine.UI;

public class Text : Behaviour
{
    [SerializeField]
    string shown;
    Action dirty;

    // A new text marks the label dirty and calls whoever registered for that.
    public string text
    {
        get => shown;
        set
        {
            if (shown == value) return;
            shown = value;
            dirty?.Invoke();
        }
    }

    public void RegisterDirtyVerticesCallback(Action action) => dirty += action;
}

public class Image : Behaviour
{
    public Sprite sprite;
}

public class Slider : Behaviour
{
    public float value;
}
