/*
 * Fills one clan member bubble with a numbered title and an attack or win count, then moves its
 * parent to the front of the sibling order. For an enemy with a zero value, the count and icon are
 * hidden. In every other case the count is shown, with an x prefix for own members, next to an
 * attack or win sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class ClanMemberInfoBubble : MonoBehaviour
	{
        [SerializeField]
        Text _title;
        [SerializeField]
        Text _attackCount;
        [SerializeField]
        Image _icon;
        [SerializeField]
        SpritesMap _spritesMap;
	   
	    public void Init(string title, int number, int infoValue, bool isEnemy)
	    {
	        // number is zero-based, so number 0 with title T shows "1: T".
	        _title.text = string.Format("{0}: {1}", number + 1, title);
	        if (infoValue == 0 && isEnemy)
	        {
	            _icon.transform.parent.gameObject.SetActive(false);
                _attackCount.gameObject.SetActive(false);
                _icon.gameObject.SetActive(false);
	        }
	        else
	        {
                var attackTemplate = isEnemy ? "{0}" : "x{0}";
	            _attackCount.text = string.Format(attackTemplate, infoValue);
	            _icon.sprite = _spritesMap.GetSprite(isEnemy ? "win" : "attack");
	        }

            var parent = gameObject.transform.parent.gameObject;
	        if (parent != null)
	            parent.transform.SetAsFirstSibling();
	    }
	    
        public void UpdateOpacity(float opacity)
        {
            // This needs a CanvasGroup on the same object.
            GetComponent<CanvasGroup>().alpha = opacity;
        }
	}
}
