/*
 * Shows a tooltip with a header, an optional description and an optional action button; Init fills
 * it and OnButtonClicked runs the stored action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tutorial;

public class BoostHeroNotAvailableTooltip : MonoBehaviour 
{
    [SerializeField]
    Text _header;
    [SerializeField]
    Text _description;
    [SerializeField]
    SpecialButton _button;

    Action _buttonAction;

    public void Init(string header, Action buttonAction = null, string description = null)
    {
        // Without an action the button is hidden, and nothing here shows it again on a later Init.
        if (buttonAction == null && _button != null)
        {
            _button.gameObject.SetActive(false);
        }

        _buttonAction = buttonAction;
        _header.text = header;
        if (!string.IsNullOrEmpty(description))
        {
            _description.gameObject.SetActive(true);
            _description.text = description;
        }
    }

    public void OnButtonClicked()
    {
        if (_buttonAction != null)
        {
            _buttonAction();
        }
    }
}
