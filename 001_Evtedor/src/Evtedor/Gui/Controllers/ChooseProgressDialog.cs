/*
 * Dialog that lets the player choose between two conflicting saved progresses, each tied to a
 * device or social platform. Init decides which side is recommended and shows it. Switch toggles
 * the display between the recommended and the other side, and Select raises Selected with the user
 * id of the side on screen. While the dialog exists it is modal and tutorial arrows are hidden;
 * disposing it shows them again.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Social;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
[Resource("Gui/ChooseProgressDialog")]
public class ChooseProgressDialog : GuiController {
    
    public event Action<string> Selected;

    [SerializeField] private Text _levelValueText;
    [SerializeField] private Text _ratingText;
    [SerializeField] private Text _realText;
    [SerializeField] private Text _notRecommendedText;
    [SerializeField] private Image _selectButtonImage;
    [SerializeField] private Text _selectButtonText;
    [SerializeField] private Image _socialIcon;
    [SerializeField] private Text _socialText;
    [SerializeField] private GameObject _ratingObject;
    [SerializeField] private GameObject _realObject;
    [SerializeField] private Text _newProgressText;

    [SerializeField]
    private SpritesMap _spriteMap;

    private Auth.ConflictResolverPlayerData _current;
    private Auth.ConflictResolverPlayerData _recommended;
    private Auth.ConflictResolverPlayerData _other;

    /// <summary>
    /// Label key, button key and text color for each platform. InitWithPlayerInfo reads it with the
    /// indexer, so a platform missing from this table throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<SocialPlatform, SocialPlatformLabelData> _platformData =
        new Dictionary<SocialPlatform, SocialPlatformLabelData> {
            {SocialPlatform.Device, new SocialPlatformLabelData{TextId = "social_device", ButtonTextId = "choose_progress_continue_with_device", Color = new Color(0.368f, 0.254f, 0.454f)}},
            {SocialPlatform.Facebook,new SocialPlatformLabelData{TextId = "social_facebook", ButtonTextId = "choose_progress_continue_with_facebook", Color = new Color(0.192f, 0.223f, 0.443f)}},
            {SocialPlatform.GameCenter, new SocialPlatformLabelData{TextId = "social_game_center", ButtonTextId = "choose_progress_continue_with_game_center", Color = new Color(0.368f, 0.254f, 0.454f)}},
            {SocialPlatform.Google, new SocialPlatformLabelData{ TextId = "social_google", ButtonTextId = "choose_progress_continue_with_google", Color = new Color(0.368f, 0.254f, 0.454f)}}
        };

    private class SocialPlatformLabelData {
        public string TextId { get; set; }
        public string ButtonTextId { get; set; }
        public Color Color { get; set; }
    }

    void Awake() {
        Tutorial.ButtonsController.Instance.SetArrowsVisibility(false);
        IsModal = true;
    }

    public void Init(Auth.ConflictResolverPlayerData first, Auth.ConflictResolverPlayerData second)
    {
        // A side with AuthData is recommended over one without. If both lack it, first.AuthData ==
        // null is true in both lines, so second is recommended and first is the other.
        if (first.AuthData == null || second.AuthData == null) {
            _recommended = first.AuthData == null ? second : first;
            _other = first.AuthData == null ? first : second;
        }
        else {
            _recommended = ChooseRecommended(first, second);
            // ChooseRecommended returns one of its two arguments, so reference equality picks out
            // the side it did not return.
            _other = first == _recommended ? second : first;
        }

        InitCommon();

        InitWithPlayerInfo(_recommended);
    }

    /// <summary>
    /// Ties in experience go to second. A side with no InfoData loses to one that has it.
    /// </summary>
    private Auth.ConflictResolverPlayerData ChooseRecommended(Auth.ConflictResolverPlayerData first, Auth.ConflictResolverPlayerData second) {
        if (first.InfoData == null || second.InfoData == null) {
            return first.InfoData == null ? second : first;
        }
        return (first.InfoData.Experience > second.InfoData.Experience) ? first : second;
    }

    void InitCommon() {
        List<int> levelsXp = new List<int> { 0 };
        var levelsXpData = _logic.Defs.playerLevelsTable;
        foreach (var playerLevelXp in levelsXpData) {
            levelsXp.Add(playerLevelXp.exp);
        }
    }

    void InitWithPlayerInfo(Auth.ConflictResolverPlayerData data) {
        _current = data;

        // No InfoData means a fresh progress. The rating and real rows are hidden, the
        // new-progress label is shown and the level reads 1.
        if (_current.InfoData == null) {
            _ratingObject.SetActive(false);
            _realObject.SetActive(false);
            _newProgressText.gameObject.SetActive(true);
            _levelValueText.text = "1";
        }
        else {
            _ratingObject.SetActive(true);
            _realObject.SetActive(true);
            _newProgressText.gameObject.SetActive(false);
            // The shown level is GetLevel's result plus one, which matches the "1" used for a
            // fresh progress. For example, a result of 4 shows 5.
            _levelValueText.text = (_logic.Queries.GetLevel(_current.InfoData.Experience) + 1).ToString();
            _ratingText.text = data.InfoData.Rating.ToString();
            _realText.text = data.InfoData.Real.ToString();
        }

        // The warning and the button color both compare against _recommended by reference. After
        // Switch to the other side, the warning shows and the button turns white.
        _notRecommendedText.gameObject.SetActive(_current != _recommended);

        _selectButtonImage.color = (_current == _recommended) ?
                new Color(0.843f, 1.0f, 0.0f) : Color.white;

        _selectButtonText.text = Locale.TryGet(_platformData[data.Platform].ButtonTextId);
        _socialText.text = Locale.TryGet(_platformData[data.Platform].TextId);
        _socialText.color = _platformData[data.Platform].Color;

        // The sprite key is the enum name, so SocialPlatform.Facebook looks up "Facebook".
        // SetNativeSize then resizes the icon to that sprite.
        _socialIcon.sprite = _spriteMap.GetSprite(data.Platform.ToString());
        _socialIcon.SetNativeSize();

    }

    public void Select() {
        // With no subscriber, selecting does nothing.
        if (Selected == null) {
            return;
        }

        string playerIdToUse = null;
        // A side without AuthData is passed on as a null user id.
        if (_current != null && _current.AuthData != null) {
            playerIdToUse = _current.AuthData.UserId;
        }
        Selected(playerIdToUse);
    }

    public void Switch() {
        // From the recommended side this shows the other side; from any other state it shows the
        // recommended one.
        InitWithPlayerInfo(_current == _recommended ? _other : _recommended);
    }

    protected override void OnDispose() {
        Tutorial.ButtonsController.Instance.SetArrowsVisibility(true);
        base.OnDispose();
    }

    public override bool OnAndroidBackButton() {
        return true;
    }
}
}
