/*
 * A singleton asset that keeps a list of unfolded entry names.
 */
using System.Collections.Generic;

using Elravan.ScriptableObjectUtility;

public class CheatFoldouts : ScriptableSingleton<CheatFoldouts>
{
    public List<string> unfolded;

    /// <summary>
    /// On creation the list starts with the single entry "root".
    /// </summary>
    protected override void OnCreate()
    {
        unfolded = new List<string>();
        unfolded.Add("root");
    }
}
