/*
 * Renders one clan member's row in the war attack-purchase carousel: place icon and number, name,
 * level, an attack progress bar and a slot with a button for buying extra attacks. Init caches the
 * member's clan record and subscribes to its consumable events. When the member's consumables
 * change, the progress bar and the button's visibility are refreshed from ClanManager. Subscribing
 * takes two stages because the per-item collection may not exist yet, so the dictionary-level
 * event retries the item-level subscription. Clear, DisposeMemberData and OnDispose detach these
 * handlers.
 */
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Clans.Data;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class WarAttackCounterElement : ClanTooltipElement, ICarouselItem<WarAttackCounterData>
	{
		public RectTransform Rect { get { return transform as RectTransform; } }
		public WarAttackCounterData Data { get; private set; }

		[SerializeField] private Text _name;
		[SerializeField] private Text _level;
		[SerializeField] private Text _place;
		[SerializeField] private GameObject _placeBlock;
		[SerializeField] private Image _placeImage;
		[SerializeField] private Sprite[] _placeIcons;
		[SerializeField] private AvailableAttacksProgressBar _availableAttacksProgressBar;
		[SerializeField] private RectTransform _buttonsSlot;
		[SerializeField] private Text _addButtonValue;

		/// <summary>
		/// Id of the consumable that grants attacks; item changes with any other id skip the
		/// progress bar refresh.
		/// </summary>
		private string _attackConsumableDefId;
        private int _attacksLimit;
        
        /// <summary>
        /// True once OnClanHeroBoostConsumableItemChanged is attached to the member's consumable
        /// collection, which prevents attaching it a second time.
        /// </summary>
        private bool _isSigned;
        private ClanMember _myMemberData;

		public override string GetMapId()
		{
			return Data.PlayerData.MapId;
		}

		public override string GetUserId()
		{
			return Data.PlayerData.UserId;
		}

		public override string GetName()
		{
			return Data.PlayerData.Name;
		}

		public void Init(WarAttackCounterData data)
		{
			// Without a clan there are no members to look up, so the row is left as it was.
			if (_logic.Clan == null)
			{
				
				Tracer.Log( "Странно: рисуем карусель покупки атак, когда нет клана.", TagType.ERROR );
				return;
			}
		    // Detaches the handlers from the previously cached member before Data is replaced,
		    // because Clear below only looks up the new member's id.
		    DisposeMemberData();
		    Data = data;
			
			// Place is clamped into the icon array: with three icons, place 5 uses index 2 and a
			// negative place uses index 0.
			_placeImage.sprite = _placeIcons[Mathf.Clamp(data.Place, 0, _placeIcons.Length - 1)];
			_placeImage.SetNativeSize();

			_name.text = data.PlayerData.Name;
			// Level and place are stored zero-based and shown one-based, so level 0 displays as 1.
			_level.text = Elravan.Locale.Locale.TryGet("lvl_formatted", data.PlayerData.Level + 1 );
			_place.text = (data.Place + 1).ToString();

			SetColorScheme(data.PlayerData.UserId);
			
			int availableAttacks = _dataCenter.ClanManager.GetTotalAvailableAttacks(Data.PlayerData.UserId);
			
			_attacksLimit = _logic.Defs.clanWar.maxAttacksCount;
			
			// Clear runs before re-subscribing so the current member's handlers are not attached
			// twice; it also resets _isSigned.
			Clear();

			_attackConsumableDefId = _logic.Queries.GetClanConsumableDefId();
            _myMemberData = _logic.Clan.members[data.PlayerData.UserId];
            _myMemberData.clanHeroBoostConsumablesChanged += OnClanHeroBoostConsumablesChanged;
			//Для себя пытаемся подписаться сразу иначе не успеют подтянуться данные
			TrySignOnClanMaterialChange();
			
			_availableAttacksProgressBar.Init(Data.Deploys, availableAttacks, _attacksLimit);
			
			
			// The cost text is filled only when more attacks can be bought; otherwise
			// UpdateAddButtons hides the slot, for example with a limit of 3 and 3 available.
			if (availableAttacks < _attacksLimit)
			{
				_addButtonValue.text = _logic.Defs.heroBoostConsumables[_logic.Queries.GetClanConsumableDefId()].realCost.ToString();
			}
			
			UpdateAddButtons();
		}
		
		private void UpdateAddButtons()
		{
			bool showButtons = _dataCenter.ClanManager.GetTotalAvailableAttacks(Data.PlayerData.UserId) < _attacksLimit;

			_buttonsSlot.gameObject.SetActive(showButtons);
		}

		private void TrySignOnClanMaterialChange()
		{
             if (_isSigned)
                return;
			//Для себя пытаемся подписаться сразу иначе не успеют подтянуться данные
            if (_logic.Clan.members[Data.PlayerData.UserId].clanHeroBoostConsumables != null)
            {
                _logic.Clan.members[Data.PlayerData.UserId].clanHeroBoostConsumables.ItemChanged += OnClanHeroBoostConsumableItemChanged;
                _isSigned = true;
            }
            
		}
        public void AddButtonClicked()
        {
            // The cost is looked up at click time instead of reusing the text set in Init, so the
            // dialog shows the current definition.
            int realCost = _logic.Defs.heroBoostConsumables[_logic.Queries.GetClanConsumableDefId()].realCost;
            
            SimpleDialog dlg = _guiManager.ShowDialog<SimpleDialog>( true, false );
            dlg.InitYesNoDialog( "clan_war_attack_dialog_add_title",
                "clan_war_attack_dialog_add_message",
                "purchase_button",
                "cancel_button" );
            // The dialog checks the price against the player's real currency. Confirming sends the
            // purchase for this row's user, and entering the shop closes every dialog.
            dlg.InitCostCheck( Models.PlayerResources.Create( new Dictionary<string, int>() { {"real", realCost } }));
            dlg.OnYesCallback += () => { _logic.ServerCommands.BuyClanWarAttackMaterial(GetUserId());  };
            dlg.OnShopEntered += () => { _guiManager.CloseAllDialogs(); };
        }

        private void OnClanHeroBoostConsumablesChanged(Dictionary<string, int> dic )
        {
            if (!_isSigned)
            {
                TrySignOnClanMaterialChange();
            }
        }
		
		private void OnClanHeroBoostConsumableItemChanged(string id, int? value)
		{
            // Only the attack consumable updates the bar, but button visibility is rechecked on
            // any item change.
            if (id == _attackConsumableDefId)
            {
                _availableAttacksProgressBar.Init(Data.Deploys, _dataCenter.ClanManager.GetTotalAvailableAttacks(Data.PlayerData.UserId), _attacksLimit);
            }

            UpdateAddButtons();
		}
		
		public void Clear()
		{
            _isSigned = false;

            // Membership is checked because the user id may no longer be in the clan; removing the
            // item handler also needs the collection to exist.
            if (_logic.Clan != null && _logic.Clan.members.ContainsKey(Data.PlayerData.UserId)
                && _logic.Clan.members[Data.PlayerData.UserId].clanHeroBoostConsumables != null)
            {
                _logic.Clan.members[Data.PlayerData.UserId].clanHeroBoostConsumables.ItemChanged -= OnClanHeroBoostConsumableItemChanged;
            }

		    if (_logic.Clan != null && _logic.Clan.members.ContainsKey(Data.PlayerData.UserId))
		    {
		        _logic.Clan.members[Data.PlayerData.UserId].clanHeroBoostConsumablesChanged -= OnClanHeroBoostConsumablesChanged;
		    }
		}

        protected override void OnDispose()
        {
            // Handlers are removed both by looking up the user id and through the cached member
            // record, and then OnDestroy is called directly.
            Clear();
            DisposeMemberData();
            OnDestroy();
        }
        private void DisposeMemberData()
        {
            if (_myMemberData != null)
            {
                _myMemberData.clanHeroBoostConsumablesChanged -= OnClanHeroBoostConsumablesChanged;

                if (_myMemberData.clanHeroBoostConsumables != null)
                {
                    _myMemberData.clanHeroBoostConsumables.ItemChanged -= OnClanHeroBoostConsumableItemChanged;
                }
                // Clearing the reference makes repeated calls do nothing.
                _myMemberData = null;
            }
        }
    }
}
