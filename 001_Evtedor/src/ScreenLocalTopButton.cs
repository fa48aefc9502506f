/*
 * Shows a zero-based leaderboard position as a 1-based rank in one of three indicators (same, up,
 * down), chosen by the sign of the change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenLocalTopButton : MonoBehaviour
{
    [SerializeField] private GameObject _positionSameObject;
    [SerializeField] private Text _positionSameText;
    [SerializeField] private GameObject _positionUpObject;
    [SerializeField] private Text _positionUpText;
    [SerializeField] private GameObject _positionDownObject;
    [SerializeField] private Text _positionDownText;

    /// <summary>
    /// -1 means no position has been set yet.
    /// </summary>
    private int _position = -1;
    public int Position { get { return _position; } }

    public void SetNoPosition()
    {
        // Hides every indicator but keeps _position.
        _positionSameObject.SetActive(false);
        _positionUpObject.SetActive(false);
        _positionDownObject.SetActive(false);
    }

    public void ClearPositionChange()
    {
        // Does nothing until a position has been set; afterwards it shows the same rank as
        // unchanged.
        if (_position == -1) 
			return;
        SetPosition(_position, 0);
    }

    public void SetPosition(int pos, int change)
    {
        SetNoPosition();
        _position = pos;
        // Position 0 is displayed as "1".
        string posStr = (pos+1).ToString();
        if (change < 0)
        {
            _positionDownObject.SetActive(true);
            _positionDownText.text = posStr;
        }
        else if (change > 0)
        {
            _positionUpObject.SetActive(true);
            _positionUpText.text = posStr;
        }
        else
        {
            _positionSameObject.SetActive(true);
            _positionSameText.text = posStr;
        }
    }
}
