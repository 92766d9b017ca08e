// Stand-in for the NGUI user-interface library: widgets keep their values; a label prints its text
// when it changes to one (that is the screen); Localization reads the game's Resources/Localization.txt.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;

    /// <summary>The widget's rectangle from its left edge: (0, 0, width, height).</summary>
    public Vector4 drawingDimensions => new Vector4(0, 0, width, height);
}

public class UISprite : UIWidget
{
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UILabel : UIWidget
{
    string shown = string.Empty;

    public string text
    {
        get => shown;
        set
        {
            if (shown == value) return;
            shown = value ?? string.Empty;
            if (shown.Length > 0) Console.WriteLine($"[{name}] {shown}");
        }
    }
}

public static class Localization
{
    static Dictionary<string, string> table;

    /// <summary>The English text of key ("KEY,English" lines), or the key itself when missing.</summary>
    public static string Get(string key)
    {
        if (table == null)
        {
            table = new Dictionary<string, string>();
            var asset = Resources.Load<TextAsset>("Localization");
            foreach (var line in asset != null ? asset.text.Split('\n') : new string[0])
            {
                int comma = line.IndexOf(',');
                if (comma > 0) table[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
            }
        }
        return table.TryGetValue(key, out string text) ? text : key;
    }
}
