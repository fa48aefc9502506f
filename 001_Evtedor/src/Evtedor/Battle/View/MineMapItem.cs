/*
 * Mine map item that plays the set-target sound on every SetTarget call, including calls with
 * null.
 */
using Elravan.Audio;
using Elravan.Log;
using UnityEngine;
using Evtedor.Fx;
using Evtedor.Views.Behaviours;

namespace Evtedor.Battle.View
{
	public class MineMapItem : MapItem
	{
		public MineMapItem()
		{
		}

		public override void SetTarget(Transform target)
		{
			AudioData.Play(AudioLibrary.BattleSetTarget, AudioPriority.Default, false);
		}
	}
}
