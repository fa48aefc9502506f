/*
 * Each frame, publishes unscaled time divided by 17.5 as the global shader float _UnscaledTime;
 * e.g. 35 s gives 2.
 */
using UnityEngine;

public class UnscaleTimeForShaders : MonoBehaviour
{
    private void Update()
    {
        Shader.SetGlobalFloat("_UnscaledTime",Time.unscaledTime/17.5f);
    }
}
