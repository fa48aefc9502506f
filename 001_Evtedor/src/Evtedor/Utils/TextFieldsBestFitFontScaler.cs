/*
 * Makes a group of best-fit UI Text fields share one font size. Start takes the first field's font
 * size as the largest allowed size. Redraw lifts every field back to that size and waits until the
 * end of the frame so each text generator reports its best-fit size. It then caps every field at
 * the smallest of those sizes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Utils {

public class TextFieldsBestFitFontScaler : MonoBehaviour {

    [SerializeField]
    private List<Text> _textFields;

    /// <summary>
    /// Stays 0 if the list is null or empty at Start.
    /// </summary>
    private Int32 _defaultFontSize;

    // Use this for initialization
    void Start () {
        if (_textFields != null && _textFields.Count > 0) {
            _defaultFontSize = _textFields[0].fontSize;
        }
        Redraw();
    }
    
    public void Redraw() {
        foreach (var text in _textFields) {
            text.resizeTextMaxSize = _defaultFontSize;
        }
        // Forces a layout pass so the text generators recompute their best-fit sizes with the
        // restored maximum before the end-of-frame read.
        Canvas.ForceUpdateCanvases();
        StartCoroutine(OnFrameEnded());
    }

    private IEnumerator OnFrameEnded() {
        yield return new WaitForEndOfFrame();
        ResizeForBestFit();
    }

    /// <summary>
    /// Example: default 40, fields fitting at 32 and 28, so every field gets a maximum of 28 and
    /// they all render at the same size.
    /// </summary>
    private void ResizeForBestFit() {
        var fontSize = _defaultFontSize;
        foreach (var text in _textFields) {
            if (fontSize > text.cachedTextGenerator.fontSizeUsedForBestFit) {
                fontSize = text.cachedTextGenerator.fontSizeUsedForBestFit;
            }
        }
        foreach (var text in _textFields) {
            text.resizeTextMaxSize = fontSize;
        }
    }
}
}
