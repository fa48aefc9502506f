/*
 * Fills a quest reward entry: it sets the description text, then adds one resource entry under the
 * reward container for each resource in the reward, with the icon looked up by that resource's key
 * and its amount as text.
 */
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Models;

namespace Assets.Scripts.Evtedor.Gui.Controllers.Elements
{
	public class QuestRewardElement : MonoBehaviour
	{
		[SerializeField] private Text _description;
	    [SerializeField] private GameObject _rewardPrefab;
	    [SerializeField] private GameObject _rewardContainer;
	    [SerializeField] private global::Evtedor.Gui.Controllers.SpritesMap _sprites;

      public void Init(string text, PlayerResources reward)
      {
      _description.text = text;
      foreach (var reward_line in reward)
      {
        // A new entry is added on every call and none are removed, so each Init call adds to the
        // entries already there.
        var r = _rewardPrefab.InstantiateInParent<global::Evtedor.Gui.Controllers.ResourceElement>(_rewardContainer);
        r.Init(_sprites[reward_line.Key], reward_line.Value.ToString());
      }
    }
	}
}
