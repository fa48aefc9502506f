/*
 * Draws an immediate-mode GUI. The "Get Cameras" button captures every active Camera in the loaded
 * scenes. After that, one button is drawn per captured camera, and clicking it toggles that
 * camera's enabled flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraDisabler : MonoBehaviour
{
    Camera[] cameras;

    public void OnGUI()
    {
        if (GUI.Button(new Rect(250, 250, 200, 150), "Get Cameras"))
        {
            // The array is a snapshot taken at the moment of the click, so cameras created later
            // appear only after pressing the button again.
            cameras = FindObjectsOfType<Camera>();

        }

        int index = 0;

        if (cameras != null)
        {
            foreach (Camera camera in cameras)
            {
                // Buttons stack downward 160 px apart from y=460, so the third camera (index 2)
                // sits at y=780.
                if (GUI.Button(new Rect(100, 460 + index * 160, 200, 150), camera.name))
                {
                    camera.enabled = !camera.enabled;
                }

                index++;
            }
        }
    }



}
