/*
 * Base view for one competition row, binding a progress slider, a placement icon and number, the
 * clan logo, a scrolling background and a row of milestone markers to a
 * HeadhuntingCompetitionElementViewModel. Subclasses decide which milestone view to create.
 * Milestone views are created on demand and kept. After each count change, the whole cached set of
 * their view models is handed back so the view model can fill them with chest data. The background
 * texture loads through ResourceStorage, and a pending loader is disposed with the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public abstract class HeadhuntingCompetitionElementView<T> : GuiView<T> where T : HeadhuntingCompetitionElementViewModel
    {
        [SerializeField] private Slider _progressSlider = null;
        [SerializeField] private Transform _milestoneContainer = null;
        [SerializeField] private ClanLogoRenderer _clanLogo = null;
        [SerializeField] private RawImage _background = null;
        [SerializeField] private Image _placeImage = null;
        [SerializeField] private Text _placeText = null;
        [SerializeField] private Sprite[] _placeIcons = null;

        /// <summary>
        /// Only grows: views beyond the current chest count are kept and reset by the view model
        /// rather than destroyed.
        /// </summary>
        private readonly List<MilestoneView> _milestonesCache = new List<MilestoneView>();
        private Elravan.Common.Resources.IResource<Texture> _bgLoader;

        /// <summary>
        /// Creates one milestone marker under the given container; it is called only when the cache
        /// holds too few.
        /// </summary>
        protected abstract MilestoneView CreateMilestone(Transform milestoneContainer);

        private int Milestones
        {
            get { throw new NotSupportedException(); }
            set
            {
                CreateMilestones(value);
            }
        }

        private float Progress
        {
            get { throw new NotSupportedException(); }
            set
            {
                _progressSlider.value = value;
            }
        }

        private int Place
        {
            get { throw new NotSupportedException(); }
            set
            {
                // Place is zero-based: place 0 shows icon 0 and the text "1"; with three icons,
                // place 7 shows the last icon and the text "8".
                _placeImage.sprite = _placeIcons[Mathf.Clamp(value, 0, _placeIcons.Length - 1)];
                _placeText.text = (value + 1).ToString();
            }
        }

        private bool PlaceIsVisible
        {
            get { throw new NotSupportedException(); }
            set
            {
                _placeImage.gameObject.SetActive(value);
            }
        }

        private string BackgroundImage
        {
            get { throw new NotSupportedException(); }
            set
            {
                if (_background == null)
                    return;
                
                // The loader is kept until the texture arrives, so OnDispose can dispose a request
                // that has not completed yet.
                _bgLoader = ResourceStorage.Instance.Get<Texture>(value);
                if(_bgLoader != null)
                    _bgLoader.GetAsset(OnBgLoaded);
            }
        }
        
        private float BackgroundOffset
        {
            get { throw new NotSupportedException(); }
            set
            {
                if (_background == null)
                    return;
                
                // Only the horizontal UV offset changes; y, width and height are kept.
                _background.uvRect = new Rect(value, _background.uvRect.y, _background.uvRect.width, _background.uvRect.height);
            }
        }

        private HeadhuntingCompetitionElementViewModel.ClanLogoData ClanLogoData
        {
            get { throw new NotSupportedException(); }
            set { _clanLogo.Init(value.Logo, value.ClanDef, true); }
        }

        private IEnumerator Initializing()
        {
            // Defers the progress refresh by one frame after Start.
            yield return null;
            ViewModel.RefreshProgress();
        }

        private void OnBgLoaded(Texture s)
        {
            _background.texture = s;
            _bgLoader = null;
        }
        
        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            Bind(() => Milestones, vm => vm.MilestonesCount);
            Bind(() => Progress, vm => vm.Progress);
            Bind(() => Place, vm => vm.Place);
            Bind(() => PlaceIsVisible, vm => vm.PlaceIsVisible);
            Bind(() => ClanLogoData, vm => vm.CurrentClanLogoData);
            Bind(() => BackgroundOffset, vm => vm.BackgroundProgress);
            Bind(() => BackgroundImage, vm => vm.BackgroundImage);
        }

        private void CreateMilestones(int count)
        {
            while (count > _milestonesCache.Count)
            {
                var milestone = CreateMilestone(_milestoneContainer);
                _milestonesCache.Add(milestone);
            }

            var vm = ViewModel;
            vm.SetMilestonesViewModels(_milestonesCache.Select(m => m.ViewModel).ToArray());
        }
        
        protected override void OnDispose()
        {
            base.OnDispose();
            if (_bgLoader != null)
                _bgLoader.Dispose();
        }

        protected override void Start()
        {
            base.Start();
            StartCoroutine(Initializing());
        }
    }
}
