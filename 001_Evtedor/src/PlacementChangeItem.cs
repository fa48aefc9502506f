/*
 * Shows how a leaderboard placement changed. A "new" marker takes precedence over everything else.
 * Zero shows the no-change image. Any other value shows an arrow and number, coloured by
 * direction. With showSign false, -3 shows "3" with the negative sprite. With showSign true it
 * shows "-3", while +5 still shows "5" because int.ToString adds no plus sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlacementChangeItem : MonoBehaviour
{
    [SerializeField]
    private Image _arrow;
    [SerializeField]
    private Image _noChange;
    [SerializeField]
    private Text _text;
    [SerializeField]
    private Sprite _positiveSprite;
    [SerializeField]
    private Sprite _negativeSprite;
    [SerializeField]
    private Color _positiveColor;
    [SerializeField]
    private Color _negativeColor;
    [SerializeField]
    private GameObject _newInTopMarker;

    public void Init(int placementChange, bool showSign = false, bool isNew = false)
    {
        _newInTopMarker.SetActive(isNew);

        if (isNew)
        {
            _arrow.gameObject.SetActive(false);
            _text.gameObject.SetActive(false);
            _noChange.gameObject.SetActive(false);            
        }
        else if (placementChange == 0)
        {
            _arrow.gameObject.SetActive(false);
            _text.gameObject.SetActive(false);
            _noChange.gameObject.SetActive(true);
        }
        else
        {
            _arrow.gameObject.SetActive(true);
            _text.gameObject.SetActive(true);
            _noChange.gameObject.SetActive(false);

            _arrow.sprite = placementChange > 0 ? _positiveSprite : _negativeSprite;
            _text.color = placementChange > 0 ? _positiveColor : _negativeColor;
            _text.text = showSign ? placementChange.ToString() : Mathf.Abs(placementChange).ToString();
        }
    }

    public void Hide()
    {
        _newInTopMarker.SetActive(false);
        _arrow.gameObject.SetActive(false);
        _text.gameObject.SetActive(false);
        _noChange.gameObject.SetActive(false);
    }
}
