/*
 * Fills the text panel of a map-item menu: the caption, a level label or a fusion-star row, bonus
 * lines, health and damage stats, and a list of effect rows. Awake clears the caption, bonus,
 * stats and level sections by passing null, and SetData forwards each LabelsData field to its own
 * setter. The bonus and effect setters destroy the objects they created earlier before building
 * new ones, so SetData can be called repeatedly. Effects that share an icon and text are grouped
 * so each distinct pair yields a single row. HeightExceptCaption reports the layout's preferred
 * height without the caption.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
    public class MapItemMenuLabels : MonoBehaviour
    {
		[SerializeField]
		private Text CaptionLabel;
		[SerializeField]
		private Text CaptionLevelLabel;
		[SerializeField]
		private Text LevelLabel;
		[SerializeField]
		private AnimatedHeroStars Stars;

        [SerializeField]
		private GameObject BonusContainer;
		[SerializeField]
		private GameObject BonusLabelPrefab;

		[SerializeField]
		private GameObject StatsContainer;

        /// <summary>
        /// Pairs the object that is toggled with the text that receives the formatted number.
        /// </summary>
        [Serializable]public class Stat
        {
            public GameObject Container;
            public Text Value;
            
        }

		[SerializeField]
		private Stat Health;

		[SerializeField]
		private Stat Damage;

        private List<Text> _bonusTexts;

		[SerializeField]
		private VerticalLayoutGroup _textContainer;

		[SerializeField]
		private GameObject _effectItemPrefab;

		[SerializeField]
		private Transform _effectItemsContainer;

	    public class EffectData
	    {
	        public string Icon;
            public string Text;
	        public bool HideFrame;

	        public string GetKey()
	        {
	            // Effects are grouped by this key, e.g. two entries with the same Icon and the
	            // same Text share one key and therefore one row.
	            return Icon + "::" + Text;
	        }
	    }

	    private List<MapItemMenuLabelsEffectItem> _effectItems = new List<MapItemMenuLabelsEffectItem>();

		public class LabelsData
		{
			public string CaptionText;
			public Sprite CaptionSprite;
			public string LevelText;
			/// <summary>
			/// A non-null value switches SetLevelAndFusion to the caption-level label and the star
			/// row.
			/// </summary>
			public int? FusionCounter;
			public List<string> BonusTexts;
			public Dictionary<StatKey, float> Stats;
            public List<EffectData> Effects;
		}

		void Awake()
		{
			SetCaption(null);
			SetBonus(null);
			SetStats(null);
			// SetEffects is not called here, so the effect container keeps its prefab state until
			// SetData runs.
			SetLevelAndFusion(null, null);
		}

	    public float HeightExceptCaption
	    {
            get
            {
                // Difference of preferred heights, e.g. a container preferring 200 and a caption
                // preferring 40 gives 160.
                return _textContainer.preferredHeight - CaptionLabel.preferredHeight;
            }
		}


	    public void SetData(LabelsData data)
	    {
	        SetCaption(data.CaptionText);
	        SetBonus(data.BonusTexts);
	        SetLevelAndFusion(data.LevelText, data.FusionCounter);
			SetStats(data.Stats);
            SetEffects(data.Effects);
	    }

        private void SetEffects(List<EffectData> effects)
        {
            // Rows from the previous call are destroyed before the null check, so an empty list
            // also clears them.
            foreach(var item in _effectItems)
            {
                Destroy(item.gameObject);
            }
            _effectItems.Clear();

            if(effects == null || effects.Count == 0)
            {
                _effectItemsContainer.gameObject.SetActive(false);
                return;
            }
            _effectItemsContainer.gameObject.SetActive(true);
            // Maps each key to the first EffectData seen with that key and a counter, which is
            // then passed to the row as its count.
            var uniqEffects = new Dictionary<string, Pair<EffectData, int>>();

            foreach(var effect in effects)
            {
                Pair<EffectData, int> pair;
                var key = effect.GetKey();

                if(uniqEffects.TryGetValue(key, out pair))
                {
                    pair.Value++;
                }
                else
                {
                    uniqEffects[key] = new Pair<EffectData, int>(effect, 1);
                }
            }

            foreach (var pair in uniqEffects.Values)
            {
                // Rows are created one per distinct key, not one per input effect.
                var item = _effectItemPrefab.InstantiateInParent<MapItemMenuLabelsEffectItem>(_effectItemsContainer);
                _effectItems.Add(item);
			    item.SetEffect(pair.Key, pair.Value);
            }
        }

		private void SetCaption(string text)
		{
			CaptionLabel.text = text;
			// Null or empty text hides the caption.
			CaptionLabel.gameObject.SetActive(!string.IsNullOrEmpty(text));
		}

		private void SetBonus(List<string> texts)
		{
			if(_bonusTexts != null)
			{
				foreach(var item in _bonusTexts)
				{
					Destroy(item.gameObject);
				}

				_bonusTexts.Clear();
				_bonusTexts = null;
			}

			// With null input the old labels are removed, but BonusContainer is left in its
			// current active state.
			if (texts != null)
			{
				_bonusTexts = new List<Text>();

				// The container shows whenever the list has entries; an entry with empty text
				// still gets a label, which is hidden.
				BonusContainer.SetActive(texts.Count > 0);
				foreach (var text in texts)
				{
					var bonusLabel = BonusLabelPrefab.InstantiateInParent<Text>(BonusContainer);
					bonusLabel.text = text;
                    bonusLabel.gameObject.SetActive(!string.IsNullOrEmpty(text));

					_bonusTexts.Add(bonusLabel);
				}
			}
		}

		public enum StatKey
		{
			Health,
			HealthBonus,
			Damage,
			DamageBonus
		}

		private void SetStats(Dictionary<StatKey, float> stats)
        {
            // Stays false for null stats, which hides the whole stats block.
            var show = false;
            if (stats != null)
            {                
                float health;
                // A missing key leaves the out value at 0, which SetStat treats as absent.
                stats.TryGetValue(StatKey.Health, out health);
                
                float healthBonus;
                stats.TryGetValue(StatKey.HealthBonus, out healthBonus);

                float damage;
                stats.TryGetValue(StatKey.Damage, out damage);

                float damageBonus;
                stats.TryGetValue(StatKey.DamageBonus, out damageBonus);

                // The base value is truncated by the cast, e.g. 99.9 becomes 99, while the bonus
                // keeps its fraction. Both calls run before the ||, so each stat row is updated.
                var healthSet = SetStat((int)health, healthBonus, Health);
                var damageSet = SetStat((int)damage, damageBonus, Damage);

                show = healthSet || damageSet;
            }

            StatsContainer.SetActive(show);
		}

		private bool SetStat(int value, float bonus, Stat stat)
		{
            var show = false;
			// Zero or negative values count as absent. With a value of 1200 and a bonus of 2.5,
			// the text is the split-number form of 1200, a space, then the rounded bonus with a
			// leading + inside a color tag. With the value alone there is no space.
			if (value > 0 || bonus > 0)
			{
				var text = string.Empty;
				if (value > 0)
				{
					text += Evtedor.Utils.Formatter.SplitNumber(value);
				}
				if (bonus > 0)
				{
					if(value > 0)
					{
						text += " ";
					}
					text += string.Format("<color=#F1A3FF>+{0}</color>", Evtedor.Utils.Formatter.SmartRound(bonus));
				}
				stat.Value.text = text;
                show = true;
			}

			stat.Container.SetActive(show);
            return show;
		}


		private void SetLevelAndFusion(string text, int? fusionCounter)
		{
			// A null counter means a plain level: LevelLabel is used and the stars stay hidden.
			var isFusion = fusionCounter != null;
			LevelLabel.gameObject.SetActive(!isFusion);
			CaptionLevelLabel.gameObject.SetActive(isFusion);

			Text label = isFusion ? CaptionLevelLabel : LevelLabel;
			label.text = text;
			// Even the chosen label is hidden when the text is null or empty.
			label.gameObject.SetActive(!string.IsNullOrEmpty(text));

			Stars.gameObject.SetActive(isFusion);
			if (isFusion)
			{
				Stars.Init(fusionCounter.Value, TextAnchor.MiddleCenter, new Vector2(39f, 37f));
			}
		}


	}
}
