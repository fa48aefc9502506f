/*
 * Toggles between two objects: Switch shows ui and hides obj when ui is inactive, and does the
 * reverse when it is active.
 */
using UnityEngine;

public class Swicher : MonoBehaviour {
    public GameObject ui;
    public GameObject obj;
    public Swicher() { }

    public void Switch()
    {
        if (ui.activeSelf)
        {
            ui.SetActive(false);
            obj.SetActive(true);
        }
        else
        {
            ui.SetActive(true);
            obj.SetActive(false);
        }
    }
}
