/*
 * Applies a color set to a Unity Button, either from four built-in presets or from a serialized
 * array picked by index. Because of ExecuteInEditMode, Awake also runs in the editor, so a chosen
 * default preset shows there too. Each preset uses one color for the normal, highlighted and
 * disabled states and a darker shade only when pressed, with a 0.1 second fade and a multiplier of
 * 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
  [ExecuteInEditMode]
  public class ColoredButton : MonoBehaviour
  {
    private static readonly Color _gray = new Color32(208, 208, 208, 255);
    private static readonly Color _darkGray = new Color32(165, 165, 165, 255);
    private static readonly Color _green = new Color32(188, 220, 20, 255);
    private static readonly Color _darkGreen = new Color32(146, 172, 16, 255);
    private static readonly Color _blue = new Color32(100, 148, 255, 255);
    private static readonly Color _darkBlue = new Color32(78, 116, 200, 255);
    private static readonly Color _red = new Color32(255, 90, 69, 255);
    private static readonly Color _darkRed = new Color32(204, 72, 55, 255);

    /// <summary>
    /// Only Gray, Green, Blue and Red have entries. Passing None to SetColor throws
    /// KeyNotFoundException, which Awake avoids by checking for None first.
    /// </summary>
    private static readonly Dictionary<ColorPreset, ColorBlock> _presets =
      new Dictionary<ColorPreset, ColorBlock>()
      {
        {ColorPreset.Gray, 
          new ColorBlock()
          {
          colorMultiplier = 1,
          fadeDuration = 0.1f,
          normalColor = _gray,
          highlightedColor = _gray,
          pressedColor = _darkGray,
          disabledColor = _gray,
          }
        },
        {ColorPreset.Green, 
          new ColorBlock()
          {
          colorMultiplier = 1,
          fadeDuration = 0.1f,
          normalColor = _green,
          highlightedColor = _green,
          pressedColor = _darkGreen,
          disabledColor = _green,
          }
        },
        {ColorPreset.Blue, 
          new ColorBlock()
          {
          colorMultiplier = 1,
          fadeDuration = 0.1f,
          normalColor = _blue,
          highlightedColor = _blue,
          pressedColor = _darkBlue,
          disabledColor = _blue,
          }
        },
        {ColorPreset.Red, 
          new ColorBlock()
          {
          colorMultiplier = 1,
          fadeDuration = 0.1f,
          normalColor = _red,
          highlightedColor = _red,
          pressedColor = _darkRed,
          disabledColor = _red,
          }
        },
      };

    public enum ColorPreset
    {
      None,
      Gray,
      Green,
      Blue,
      Red
    }

    [SerializeField]
    private Button _button;
    [SerializeField]
    private ColorPreset _defaultPreset;
    [SerializeField]
    private ColorBlock[] _colors = new ColorBlock[0];

    void Awake()
    {
      // Falls back to a Button on the same object when none is assigned in the inspector.
      if (_button == null)
        _button = GetComponent<Button>();

      if (_defaultPreset != ColorPreset.None)
        SetColor(_defaultPreset);
    }

    public void SetColor(int colorIdx)
    {
      // colorIdx must be a valid index into _colors, which starts empty, or an
      // IndexOutOfRangeException is thrown.
      _button.colors = _colors[colorIdx];
    }

    public void SetColor(ColorPreset presetColor) {
      _button.colors = _presets[presetColor];
    }
  }
}
