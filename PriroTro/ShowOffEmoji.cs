/*
 * Static helper that writes the given name into a UI Text component.
 */
using UnityEngine.UI;

public class ShowOffEmoji
{
    public static void SetName(Text text, string name)
    {
        text.text = name;
    }
}
