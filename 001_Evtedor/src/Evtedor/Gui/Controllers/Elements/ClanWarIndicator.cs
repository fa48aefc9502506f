/*
 * Shows either a live countdown or fixed text next to an icon. Init hands the time provider to the
 * countdown. SetEndTime turns the countdown on, while SetText turns it off and writes the given
 * text instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
  public class ClanWarIndicator : MonoBehaviour
  {
    [SerializeField]
    CountdownLabel _countdown;

    [SerializeField]
    Text _text;

    [SerializeField]
    Image _iconImage;

    public void Init(Elravan.Common.TimeProvider timeProvider)
    {
      _countdown.Init(timeProvider);
    }

    public void SetEndTime(long endTime)
    {
      _countdown.enabled = true;
      _countdown.SetEndTime(endTime);
    }

    public void SetText(string text)
    {
      _countdown.enabled = false;
      _text.text = text;
    }

    public void SetMaterial(Material newMaterial)
    {
      // The icon image is optional; when it is missing, the material is left unchanged.
      if (_iconImage != null)
        _iconImage.material = newMaterial;
    }
  }
}
