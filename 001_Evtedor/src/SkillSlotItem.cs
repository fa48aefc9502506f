/*
 * Renders one skill slot in one of three states derived from its arguments. SetLayout picks the
 * state, clears the stars and resets the text color, then sets the text, background sprite, arrow,
 * counter and height for that state. Sprites and colors are looked up by string keys built from
 * the skill type, and the counter background is shown only for a slot that has a skill.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class SkillSlotItem : MonoBehaviour
{
    [SerializeField]
    private SpritesMap _spritesData;

    [SerializeField]
    private ColorsMap _colorsMap;

    [SerializeField]
    private GameObject _starsContainer;

    [SerializeField]
    private Image _counterBack;

    [SerializeField]
    private Image _downArrow;

    [SerializeField]
    private AnimatedHeroStars _stars;

    /// <summary>
    /// Heights used in the HasSkill and Locked states; a value of 0 leaves the current height
    /// unchanged.
    /// </summary>
    [SerializeField]
    private int _defaultHeight;

    [SerializeField]
    private int _maxHeight;

    [SerializeField]
    private Text _text;

    [SerializeField]
    private Text _counterValue;

    enum State
    {
        Empty,
        Locked,
        HasSkill
    }

    private State _state;

    public void SetLayout(string text = "", int level = -1, int maxSlotLevel = -1, string type = "", int starsCount = 0) {
        // A non-empty type always gives HasSkill. Without a type, starsCount 0 gives Empty and any
        // other count gives Locked; for example, type "" with starsCount 3 shows a locked slot and
        // passes 3 to the stars.
        _state = string.IsNullOrEmpty(type) ? (starsCount == 0 ? State.Empty : State.Locked) : State.HasSkill;

        if (_stars != null) {
            _stars.Clear();
        }

        _starsContainer.SetActive(_state == State.Locked);
        var isCounterBackActive = false;
        // Resetting to the default color first means only HasSkill ends with a type-specific
        // color.
        _text.color = _colorsMap["default"];
        switch (_state) {
            // Empty keeps whatever height the slot already had.
            case State.Empty:
                _text.text = text;
                GetComponent<Image>().sprite = _spritesData.GetSprite("empty");
                if (_downArrow != null) {
                    _downArrow.gameObject.SetActive(false);
                }
                break;

            case State.HasSkill:
                isCounterBackActive = true;
                // Keys join the type with a suffix, so type "A" looks up "Acounter" here and
                // "Aarrow" for the arrow color.
                _counterBack.sprite = _spritesData.GetSprite(type + "counter");
                _text.text = text;
                // The level is shown one-based, so level 0 with maxSlotLevel 5 is formatted with 1
                // and 5.
                _counterValue.text = Locale.TryGet("hero_skill_slot_format", (level + 1), maxSlotLevel);
                _text.color = _colorsMap[type];
                GetComponent<Image>().sprite = _spritesData.GetSprite("normal");
                if (_downArrow != null) {
                    _downArrow.color = _colorsMap.GetColor(type + "arrow");
                    _downArrow.gameObject.SetActive(true);
                }
                if (_defaultHeight != 0) {
                    GetComponent<Image>().rectTransform.sizeDelta = new Vector2(GetComponent<Image>().rectTransform.sizeDelta.x, _defaultHeight);
                }
                break;

            case State.Locked:
                _text.text = Locale.TryGet("skill_slot_locked");
                GetComponent<Image>().sprite = _spritesData.GetSprite("locked");
                if (_downArrow != null) {
                    _downArrow.gameObject.SetActive(false);
                }
                if (_maxHeight != 0) {
                    GetComponent<Image>().rectTransform.sizeDelta = new Vector2(GetComponent<Image>().rectTransform.sizeDelta.x, _maxHeight);
                }
                _stars.Init(starsCount);

                break;
        }
        _counterBack.gameObject.SetActive(isCounterBackActive);
    }

}
