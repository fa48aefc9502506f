/*
 * Renders one milestone from its view model. It binds the threshold to a text label and swaps a
 * whole set of visuals for each progress state. Each state's colour, chest sprite and visibility
 * flags come from a serialized parameter block, and OnCreate indexes these blocks by state.
 * Clicking any chest button opens an info dialog for that milestone.
 */
using System;
using System.Collections.Generic;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    [Resource("Gui/ClanHeadhunting/UserMilestoneView")]
    public class UserMilestoneView : MilestoneView
    {
        [SerializeField] private Text _pointsText;
        [SerializeField] private Image _chestImage;
        [SerializeField] private GameObject _chest;
        [SerializeField] private Image _redLine;
        [SerializeField] private Image _milestoneBezel;
        [SerializeField] private Image _glow;
        [SerializeField] private MilestoneParameters _passedParameters;
        [SerializeField] private MilestoneParameters _openedParameters;
        [SerializeField] private MilestoneParameters _closedParameters;
        [SerializeField] private Button[] _chestButtons;
        private readonly Dictionary<MilestoneViewModel.MilestoneProgress, MilestoneParameters>
            _parameters =
                new Dictionary<MilestoneViewModel.MilestoneProgress, MilestoneParameters>();
        private MilestoneViewModel.MilestoneProgress _milestoneProgress;
        private int _points;

        /// <summary>
        /// One inspector-configured look for a progress state: the text colour, the chest sprite,
        /// and whether the red line, the chest, the bezel and the glow are shown.
        /// </summary>
        [Serializable]
        private class MilestoneParameters
        {
            [SerializeField] public Color TextColor;
            [SerializeField] public Sprite ChestSprite;
            [SerializeField] public bool RedLineVisible;
            [SerializeField] public bool ChestVisible;
            [SerializeField] public bool MilestoneBezelVisible;
            [SerializeField] public bool Glow;
        }

        /// <summary>
        /// Every visual is applied from the state's parameter block. This needs OnCreate to have
        /// filled _parameters, because a state without an entry throws on lookup.
        /// </summary>
        private MilestoneViewModel.MilestoneProgress MilestoneProgress
        {
            get { return _milestoneProgress; }
            set
            {
                _milestoneProgress = value;
                _pointsText.color = _parameters[value].TextColor;
                _chestImage.sprite = _parameters[value].ChestSprite;
                // Resizes the image to the new sprite's own pixel size, because chest sprites for
                // different states may differ in size.
                _chestImage.SetNativeSize();
                _chest.SetActive(_parameters[value].ChestVisible);
                _redLine.enabled = _parameters[value].RedLineVisible;
                _milestoneBezel.enabled = _parameters[value].MilestoneBezelVisible;
                _glow.enabled = _parameters[value].Glow;
            }
        }

        private int Points
        {
            get { return _points; }
            set
            {
                _points = value;
                _pointsText.text = value.ToString();
            }
        }

        /// <summary>
        /// Registers one parameter block for each of the three enum values, and attaches the info
        /// handler to every chest button.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            _parameters.Add(MilestoneViewModel.MilestoneProgress.ChestOpened, _openedParameters);
            _parameters.Add(MilestoneViewModel.MilestoneProgress.ChestClosed, _closedParameters);
            _parameters.Add(MilestoneViewModel.MilestoneProgress.Passed, _passedParameters);
            _chestButtons.ForEach(button => button.onClick.AddListener(OpenChestInfo));
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => Points, vm => vm.Points);
            Bind(() => MilestoneProgress, vm => vm.CurrrentMilestoneProgress);
        }

        /// <summary>
        /// Asks the view model for a new info view model on each click and shows it in a
        /// MilestoneInfoView dialog.
        /// </summary>
        private void OpenChestInfo()
        {
            var guiManager = Use<IGuiManager>();
            var model = ViewModel.GetInfoViewModel();
            guiManager.ShowDialog<MilestoneInfoView>(true, false, model);
        }
    }
}
