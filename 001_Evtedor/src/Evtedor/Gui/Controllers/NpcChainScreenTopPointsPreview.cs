/*
 * Shows the top entries of an NPC chain event's score table, highest points first. Init activates
 * the object, cancels any pending request and removes existing items. It then asks the player info
 * manager for the table, with CreateItems as the callback. Dispose cancels a pending request.
 */
using System;
using System.Linq;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Server;
using Evtedor.Social;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class NpcChainScreenTopPointsPreview : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _previewContainer;

        [SerializeField]
        private TopDamageElement _itemPrefab;

        /// <summary>
        /// Number of entries shown; the rest are dropped after sorting.
        /// </summary>
        private int _topPlayersCount = 3;

        private ICancelable _request;

        public void Init(string eventSlotId, string scoresId, IPlayerInfoManager playerInfoManager)
        {
            gameObject.SetActive(true);
            this.Clear();

            // The handle is kept so a later Init, Clear or Dispose can cancel the request.
            _request = playerInfoManager.GetNpcChainTop(eventSlotId, scoresId, this.CreateItems);
        }

        private void Clear()
        {
            if (_request != null)
            {
                _request.Cancel();
            }

            _request = null;
            // Only children whose objects are active are removed.
            _previewContainer.RemoveAllChildren(z => z.activeSelf);
        }

        private void ShowTestData()
        {
            var testData = new System.Collections.Generic.List<NpcChainTopEntry>();
            for (var i = 0; i < 10; ++i)
            {
                var entry = new NpcChainTopEntry();
                
                entry.Points = Mathf.RoundToInt(UnityEngine.Random.value * 1000);
                entry.Name = String.Format("Player {0}", i);

                testData.Add(entry);
            }

            this.CreateItems(testData);
        }

        private void CreateItems(System.Collections.Generic.List<NpcChainTopEntry> entries)
        {
            //данные запрашивались, но мы уже запросили их другим методом
            if (this == null || this.gameObject == null || !gameObject.activeSelf || entries == null || entries.Count <= 0)
            {
                return;
            }

            // Clear drops items from an earlier response before the new ones are built.
            this.Clear();

            // Example: points 500, 900, 120 and 700 yield 900, 700 and 500.
            var items = entries.OrderByDescending(z => z.Points).Take(_topPlayersCount);
            foreach (var item in items)
            {
                var entry = _itemPrefab.gameObject.InstantiateInParent<TopDamageElement>(_previewContainer);
                entry.Init(item.Name, item.Points, false);
            }
        }
        public void Dispose()
        {
            if (_request != null)
            {
                _request.Cancel();
            }
            _request = null;
        }
    }
}
