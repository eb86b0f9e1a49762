// Stand-in for the UnityEngine game engine, which cannot run here: its immediate-mode GUI. Nothing
// is drawn; what the player types and clicks comes from the host.

namespace UnityEngine;

public static class GUILayout
{
    // Set by the host for one frame: the text the player types into the fields and the label of
    // the button they click.
    public static string typed, clicked;

    public static void Space(float pixels) { }
    public static void Label(string text) { }
    public static string TextField(string text) => typed ?? text;
    public static bool Button(string text) => text == clicked;
}
