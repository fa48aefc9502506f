/*
 * Draws a large CLEAN button that asks Unity to unload assets nothing references any more.
 */
using UnityEngine;

public class cleanuper : MonoBehaviour {
    public cleanuper() {}

    void OnGUI()
    {
        GUILayout.Space(100);
        if (GUILayout.Button("CLEAN", GUILayout.MinWidth(100), GUILayout.MinHeight(100)))
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
