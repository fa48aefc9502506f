/*
 * Writes the given strings into the text fields in order and activates a matching number of
 * elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextValuesAssigner : MonoBehaviour
{
    [SerializeField] private Text[] _strings;

    [SerializeField] private GameObject[] elements;

    public void SetValues(string[] strings)
    {
        for (int i = 0; i < strings.Length; ++i)
        {
            _strings[i].text =strings[i];
        }

        // One string activates one element, and n > 1 strings activate n + 1, so three strings
        // show four elements; more strings than text fields throws.
        int textCount = strings.Length > 1 ? strings.Length + 1 : 1;
        for (int i = 0; i < elements.Length; ++i)
        {
            elements[i].SetActive(i < textCount);
        }
    }
}
