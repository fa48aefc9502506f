/*
 * Fills a reward row with a label and a value formatted by Formatter.SplitNumber, and can switch
 * the row's layout height to the two-row size.
 */
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;

public class BattleEndDialogNpcChainCenterRewardElement : MonoBehaviour
{
	[SerializeField]
	private Text _label;

	[SerializeField]
	private Text _pointsValue;

	[SerializeField]
	private float _twoRowHeight;

	public void Init(string label, int value, bool twoRowHeight = false)
	{
		_label.text = label;
		_pointsValue.text = Formatter.SplitNumber(value);

		// A false flag leaves whatever preferred height the row already has.
		if (twoRowHeight)
		{
			GetComponent<LayoutElement>().preferredHeight = _twoRowHeight;
		}
	}
}
