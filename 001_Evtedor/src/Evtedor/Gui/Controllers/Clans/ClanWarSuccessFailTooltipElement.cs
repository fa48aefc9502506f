/*
 * Holds the two text labels of one tooltip row; Init sets the name and the already formatted level
 * or damage text.
 */
using Evtedor.Clan;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanWarSuccessFailTooltipElement : MonoBehaviour
    {
        [SerializeField] private Text _playerName;
        [SerializeField] private Text _playerLvl;

        public void Init(string playerName, string playerLvl)
        {
            _playerName.text = playerName;
            _playerLvl.text = playerLvl;
        }
    }
}
