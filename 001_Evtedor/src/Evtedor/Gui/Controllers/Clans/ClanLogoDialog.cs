/*
 * Lets the user edit a clan logo's four parts (front sprite, front color, back sprite and back
 * color) and hands the result to Done listeners. Init seeds one selector per part from the clan
 * definitions and subscribes to its Select event. Each selection swaps one index into a new
 * ClanLogo and assigns it through Logo, which redraws the preview. UpdateButton then lets the user
 * confirm only when the edited logo differs from the one given to Init.
 */
using System;
using System.Linq;
using Elravan.EventSystems;
using Evtedor.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale;

namespace Evtedor.Gui.Controllers.Clans
{
	[Resource("Gui/Clans/ClanLogoDialog")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Gendarme.Rules.Portability", "ExitCodeIgnoredRule")]
	public class ClanLogoDialog : GuiController
	{
		[SerializeField] private Button _button;
		[SerializeField] private Text _buttonLabel;
		[SerializeField] private LogoPartSpriteSelector _frontSelector;
		[SerializeField] private LogoPartColorSelector _frontColorSelector;
		[SerializeField] private LogoPartSpriteSelector _backSelector;
		[SerializeField] private LogoPartColorSelector _backColorSelector;
		[SerializeField] private ClanLogoRenderer _logoRenderer;

		public event Action<ClanLogo> Done;

		private ClanLogo _logo;
		private ClanLogo _origLogo;

		private ClanLogo Logo
		{
			// Every assignment goes to the renderer at once, so the preview always matches _logo.
			set
			{
				_logo = value;
				_logoRenderer.Init(_logo, _logic.Defs.clan, true);
			}
		}

		public void Init(ClanLogo logo)
		{
			_buttonLabel.text = Locale.Locale.TryGet("update_button");
			// Both fields start equal, so the button stays disabled until a part changes.
			Logo = _origLogo = logo;

			_frontSelector.Init(Locale.Locale.TryGet("clan_logo_front"), _logic.Defs.clan.fronts.ToList(), _logo.FrontIndex);
			_frontSelector.Select += OnFrontSelected;

			_frontColorSelector.Init(Locale.Locale.TryGet("clan_logo_frontcolor"), _logic.Defs.clan.frontColors.ToList(), _logo.FrontColorIndex);
			_frontColorSelector.Select += OnFrontColorSelected;

			_backSelector.Init(Locale.Locale.TryGet("clan_logo_back"), _logic.Defs.clan.backs.ToList(), _logo.BackIndex);
			_backSelector.Select += OnBackSelected;

			_backColorSelector.Init(Locale.Locale.TryGet("clan_logo_backcolor"), _logic.Defs.clan.backColors.ToList(), _logo.BackColorIndex);
			_backColorSelector.Select += OnBackColorSelected;

			UpdateButton();
		}

		public void OnDoneClicked()
		{
			if (Done != null)
				Done(_logo);

			Close();
		}

		private void OnFrontSelected(string sprite)
		{
			// The selector reports a sprite name, so that name's position in the definition array
			// becomes the new front index. The other three indices are copied from the current
			// logo.
			var index = (byte) Array.IndexOf(_logic.Defs.clan.fronts, sprite);
			Logo = new ClanLogo(index, _logo.FrontColorIndex, _logo.BackIndex, _logo.BackColorIndex);

			UpdateButton();
		}

		private void OnFrontColorSelected(int color)
		{
			var index = (byte) Array.IndexOf(_logic.Defs.clan.frontColors, color);
			Logo = new ClanLogo(_logo.FrontIndex, index, _logo.BackIndex, _logo.BackColorIndex);

			UpdateButton();
		}

		private void OnBackSelected(string sprite)
		{
			var index = (byte) Array.IndexOf(_logic.Defs.clan.backs, sprite);
			Logo = new ClanLogo(_logo.FrontIndex, _logo.FrontColorIndex, index, _logo.BackColorIndex);

			UpdateButton();
		}

		private void OnBackColorSelected(int color)
		{
			var index = (byte) Array.IndexOf(_logic.Defs.clan.backColors, color);
			Logo = new ClanLogo(_logo.FrontIndex, _logo.FrontColorIndex, _logo.BackIndex, index);

			UpdateButton();
		}

		private void UpdateButton()
		{
			var isLogoTheSame = _logo == _origLogo;
			_button.interactable = !isLogoTheSame;
			GuiEffect.DesaturateEnable(isLogoTheSame, _button.gameObject, this);
		}

		protected override void OnDispose()
		{
			base.OnDispose();

			// Clearing Done drops every subscriber, so none is called or kept alive after
			// disposal.
			Done = null;
		}
	}
}
