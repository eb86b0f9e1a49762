// Stand-in for the Facebook SDK's sample menus (Facebook.Unity.Example), which cannot be had here.
using UnityEngine;

namespace Facebook.Unity.Example;

// The SDK sample's menu base: each GUI pass lays out the menu that GetGui draws.
public abstract class MenuBase : MonoBehaviour
{
    // The last answer handled: its kind, error and raw text.
    public string LastResponse { get; private set; }

    protected abstract void GetGui();

    void OnGUI() => GetGui();

    protected void LabelAndTextField(string label, ref string text)
    {
        GUILayout.Label(label);
        text = GUILayout.TextField(text);
    }

    protected bool Button(string label) => GUILayout.Button(label);

    protected void HandleResult(IResult result) =>
        LastResponse = string.Join(" ", result.Cancelled ? "Cancelled" : "Done", result.Error, result.RawResult);
}
