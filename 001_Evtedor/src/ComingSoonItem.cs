/*
 * Fills the label with the localized coming-soon text when Init is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComingSoonItem : MonoBehaviour {

  [SerializeField]
  private Text _soonLabel;

  public void Init()
  {
    _soonLabel.text = Elravan.Locale.Locale.TryGet("coming_soon_label");
  }
}
