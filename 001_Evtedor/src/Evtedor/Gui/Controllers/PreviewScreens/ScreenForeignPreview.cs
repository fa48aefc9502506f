/*
 * Shows a preview of another player's map with no way to attack. On Start the view hides the units
 * header, the units list and the attack button, and reveals a tops button. Pressing that button
 * asks the tournament service to check whether the tournament has ended. Its callback sets
 * TournamentChecked, and the binding pushes the value into the view, which opens a TopDialog. Init
 * resolves a display name, level and rating for the map owner and passes them to the base Init
 * with no reward.
 */
using System.Linq;
using Evtedor.SharedLogic;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;


namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenForeignPreview : ScreenPreview<ScreenForeignPreviewViewModel>
    {
        [SerializeField]
        private Button _topsButton;

        /// <summary>
        /// Only a true value opens the TopDialog; a false value from the binding is ignored, and
        /// reading the property throws.
        /// </summary>
        private bool TournamentChecked
        {
            get { throw new System.NotSupportedException(); }
            set
            {
                if (value)
                {
                    GuiManager .ShowDialog<TopDialog> () .Init (0);
                }
            }
        }

        private BackButtonType BackType
        {
            get { throw new System.NotSupportedException(); }
            set { _homeButton.Init(value, null); }
        }

        protected override void Start()
        {
            base.Start();
            _unitsHeader.gameObject.SetActive(false);
            _attackButton.gameObject.SetActive(false);
            _unitsContainer.gameObject.SetActive(false);
            _topsButton.gameObject.SetActive(true);
            _topsButton.onClick.AddListener(ViewModel.CheckTournamentEnd);
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            this.Bind(() => TournamentChecked, vm => vm.TournamentChecked);
            this.Bind(() => BackType, vm => vm.BackType);
        }
    }
}

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    using Evtedor.Models;
    
    using lanvetor;

    

    public class ScreenForeignPreviewViewModel : ScreenPreviewViewModel
    {
        public ScreenForeignPreviewViewModel(IViewModelFactory factory)
            :base(factory)
        {
        }

        public bool TournamentChecked { get; private set; }

        public void Init(string id, BackButtonType type)
        {
			CanRefreshBindings = true;
            _mapId = id;
            BackType = type;

            // If the owner's name is null or empty, the friends top is searched for the entry
            // whose UserId matches the map owner; if no entry matches, the original name is passed
            // on unchanged.
            string name = Logic.Data.owner.player.name;
            if (string.IsNullOrEmpty(name))
            {
                var topData = this.Use<IPlayerInfoManager>().GetFriendsTop();
                if (topData != null)
                {
                    var entry = topData.FirstOrDefault(data => data.UserId == Logic.Data.map.owner);
                    if (entry != null)
                    {
                        name = entry.Name;
                    }
                }
            }
           
            // A missing exp value counts as zero when the level is computed.
            Init(name, Logic.Queries.GetLevel(Logic.Data.owner.player.exp.GetValueOrDefault()), Logic.Data.owner.player.rating, null);
            
            PropertyChanged(() => BackType);
        }

        public void CheckTournamentEnd()
        {
            DataCenter.Tournament.CheckTournamentEnd(OnTournamentChecked);
        }

        public override void Reinit()
        {
            Init(_mapId, BackType);
        }

        /// <summary>
        /// Left empty, since Start hides the attack button on this screen.
        /// </summary>
        public override void TryAttack()
        {
        }

        void OnTournamentChecked()
        {
            this.ChangeProperty(() => TournamentChecked, true);
        }
    }
}
