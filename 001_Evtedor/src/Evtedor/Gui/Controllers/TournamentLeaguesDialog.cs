/*
 * Dialog that instantiates the tournament leagues view in its container and marks the player's
 * current league. The Close override raises Closed after closing, which the rating view uses to
 * close all dialogs; BackClick calls the base close directly, so Closed is not raised.
 */
using System;
using UnityEngine;
using Evtedor.Gui.Controllers.TopDialogElements;
using Elravan.Gui;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Tops/TournamentLeaguesDialog")]
    public class TournamentLeaguesDialog : GuiController 
    {
        public event Action Closed;
        [SerializeField]GameObject _leaguesPrefab;
        [SerializeField] RectTransform _leaguesContainer;
 
        public void Init()
        {
            _leaguesPrefab.InstantiateInParent<TopDialogTournamentLeagues>(_leaguesContainer, false)
                .SetCurrentLeague(_dataCenter.Tournament.League);
        }

        public void BackClick()
        {
            base.Close();
        }

        public override void Close()
        {
            base.Close();

            if (Closed != null)
            {
                Closed();
            }
        }
    }
}
