/*
 * Shows the clan laboratory as one tab per perk tree. SetupTree lays the chosen tree out from its
 * root packs downward as rows of pack cells, with an arrow row between each pair of rows, then
 * calls UpdateTree. UpdateTree marks each cell's grade count, whether it is enabled and whether
 * its research timer runs. Tapping a cell closes this window and opens LaboratoryPerkWindow for
 * that pack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Models.ClanBase;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{

	[Resource("Gui/Clans/Laboratory/LaboratoryWindow")]
    public class LaboratoryWindow : GuiController
	{
	    /// <summary>
	    /// Pairs a pack id with its definition while the rows are built.
	    /// </summary>
	    private class PackInfo
	    {
	        public string               packId;
	        public ClanPerksPackDef    packDef;
	    }

	    [SerializeField]
        private DialogTabsManager       _tabsManager;

        [SerializeField]
        private GameObject              _perkPrefab;

        [SerializeField]
        private GameObject              _perksLayoutPrefab;

        [SerializeField]
        private GameObject              _arrowsLayoutPrefab;

        [SerializeField]
        private ScrollRect              _scrollRect;

	    [SerializeField]
	    private GameObject              _container;

        [SerializeField]
        private Text                    _tabTitle;

	    /// <summary>
	    /// Cell per pack id of the current tree. SetupTree refills it and UpdateTree reads it.
	    /// </summary>
	    private Dictionary<string, LaboratoryPerk> _packs = new Dictionary<string, LaboratoryPerk>();

        private string                  _currentTreeId;

	    /// <summary>
	    /// Tab order. A tree id's position here is its tab index. An unknown id passes -1 to the
	    /// tabs manager.
	    /// </summary>
	    private readonly List<string> _tabsAssosiation = new List<string>{ "economy", "defence", "attack" };

	    public void Init()
	    {
            _tabsManager.Init(0);
        }

        public void Init(string treeId)
        {
            _tabsManager.Init(_tabsAssosiation.IndexOf(treeId));
        }

	    private void SetupTree(string treeId)
	    {
	        _currentTreeId = treeId;
            _tabTitle.text = Locale.TryGet("laboratory_window_tab_"+treeId);

            _packs.Clear();
            // Clears the previous tree, scrolls back to the start and stops any scroll inertia.
            _container.transform.RemoveAllChildren(go => true);
            _container.RectTransform().anchoredPosition = Vector2.zero;
            _scrollRect.StopMovement();

            var packsOnLevels =     GetPacksMatrix(treeId);
            for (var i=0; i<packsOnLevels.Count; i++)
            {
                var packsInfoOnLevel = packsOnLevels[i];
                var perksLayout = _perksLayoutPrefab.InstantiateInParent(_container);
                foreach (var packInfo in packsInfoOnLevel)
                {
                    var perk = _perkPrefab.InstantiateInParent<LaboratoryPerk>(perksLayout);
                    // The closure gets this pack's id for the tap handler.
                    var packIdCapture = packInfo.packId;
                    perk.Init(packInfo.packDef.title, packInfo.packDef.icon, packInfo.packDef.grades.Length, 
                        ()=> OnPackTap(packIdCapture));
                    _packs[packInfo.packId] = perk;
                }

                // Adds an arrow row after every row except the last, so N rows get N-1 arrow rows.
                // Equal counts of 2 and 2 give two direct arrows. Going from 2 to 1 gives
                // DiagonalDown then DiagonalUp, and from 1 to 2 gives DiagonalUp then
                // DiagonalDown. Unequal counts always get exactly two arrows, even from 3 to 1.
                if (i + 1 < packsOnLevels.Count)
                {
                    var packsInfoOnNextLevel = packsOnLevels[i + 1];
                    var arrowsLayout = _arrowsLayoutPrefab.InstantiateInParent<LaboratoryPerksArrows>(_container);

                    if (packsInfoOnLevel.Count == packsInfoOnNextLevel.Count)
                    {
                        for (var j = 0; j < packsInfoOnLevel.Count; j++)
                        {
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.Direct);
                        }
                    }
                    else if (packsInfoOnLevel.Count > packsInfoOnNextLevel.Count)
                    {
                        arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalDown);
                        arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalUp);
                    }
                    else if (packsInfoOnLevel.Count < packsInfoOnNextLevel.Count)
                    {
                        arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalUp);
                        arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalDown);
                    }
                }
            }

            UpdateTree();
	    }

        /// <summary>
        /// Recomputes the state of every cell from current player and clan data without rebuilding
        /// the layout.
        /// </summary>
        private void UpdateTree()
        {
            var researchedPacks = new Dictionary<string, int>();
            if (_logic.Data.self.clanPerksTrees != null && _logic.Data.self.clanPerksTrees.ContainsKey(_currentTreeId))
            {
                researchedPacks = _logic.Data.self.clanPerksTrees[_currentTreeId];
            }

            string dataResearchingPackId = null;
            if (_logic.Clan != null && _logic.Clan.perkGradeResearch != null && _logic.Clan.perkGradeResearch.treeId == _currentTreeId)
            {
                dataResearchingPackId = _logic.Clan.perkGradeResearch.packId;
            }

            foreach (var packId in _packs.Keys)
            {
                var perk = _packs[packId];

                // -1 means no grade is researched. The cell shows gradeIndex + 1, so a stored
                // index of 2 shows 3.
                var gradeIndex = -1;
                if (researchedPacks.ContainsKey(packId))
                {
                    gradeIndex = researchedPacks[packId];
                }

                perk.SetCount(gradeIndex + 1);


                //availabilty (by packs) checking

                var available = _logic.Queries.IsClanPerkPackAvailable(_currentTreeId, packId);

                //availabilty (by requare) checking

                var nextGradeInfoDef    = _dataCenter.ClanManager.GetNextGradeDef(_currentTreeId, packId);
                var laboratory = _dataCenter.MapModel.GetMapItems<ClanClubModel>().FirstOrDefault();
                // The laboratory level check needs the club model, so the method throws without
                // it.
                if (laboratory == null) throw new NullReferenceException("Club should not be null here!");

                // Only packs with at least one grade can be disabled by laboratory level. For
                // example, grade 0 with a next grade needing level 3 and a level 2 laboratory
                // gives a disabled cell. Unresearched packs depend on IsClanPerkPackAvailable
                // alone.
                if (gradeIndex >= 0 && nextGradeInfoDef != null && nextGradeInfoDef.requiredLaboratoryLevel > laboratory.Level)
                {
                    available = false;
                }

                perk.SetEnabled(available);

                // Only the cell of the pack being researched in this tree runs a timer. All other
                // cells have theirs stopped.
                if (dataResearchingPackId == packId)
                {
                    perk.SetTimer(UpdateResearchTimer);
                }
                else
                {
                    perk.StopTimer();
                }
            }
        }

	    public void OnAttackTab()
	    {
	        SetupTree("attack");
	    }

        public void OnDefenceTab()
        {
            SetupTree("defence");
        }

        public void OnEconomyTab()
        {
            SetupTree("economy");
        }

        /// <summary>
        /// Timer callback that returns the remaining milliseconds. At zero or below it calls
        /// UpdateTree, which stops the finished cell's timer, and returns 0.
        /// </summary>
        private long UpdateResearchTimer()
        {
            var ms = _dataCenter.ClanManager.GetPerkResearchTimeLeft();
            if (ms > 0)
            {
                return ms;
            }

            UpdateTree();
            return 0;
        }

        private void OnPackTap(string packId)
        {
            Close();
            _guiManager.ShowDialog<LaboratoryPerkWindow>(true, false).Init(_currentTreeId, packId);
        }

	    /// <summary>
	    /// Builds the rows level by level. Row 0 holds the root packs, and each later row is the
	    /// set of nextPackIds of the row above, with duplicates removed by the HashSet. The loop
	    /// ends at the first row with no successors, so a cycle in nextPackIds would never end.
	    /// Order within a row follows the HashSet's enumeration.
	    /// </summary>
	    private List<List<PackInfo>> GetPacksMatrix(string treeId)
	    {
	        var matrix = new List<List<PackInfo>>();

            var clanTree = _logic.Defs.clanPerksTrees[treeId];

            var rootPackIds = clanTree.rootPackIds;
            var nextPackAtLevel = GetPackInfos(clanTree, rootPackIds);
	        matrix.Add(nextPackAtLevel);

            HashSet<string> nextPackIds = null;

	        while (true)
	        {
	            nextPackIds = new HashSet<string>();
                
                foreach (var packInfo in nextPackAtLevel)
	            {                   
	                var nextIds = packInfo.packDef.nextPackIds;
	                foreach (var nextId in nextIds)
	                {
	                    nextPackIds.Add(nextId);
	                }
	            }

	            if (nextPackIds.Count > 0)
	            {
	                nextPackAtLevel = GetPackInfos(clanTree, nextPackIds.ToArray());
	                matrix.Add(nextPackAtLevel);
	            }
                else
	            {
	                break;
	            }
	        }

	        return matrix;
	    }

        /// <summary>
        /// Looks up each id's definition in the given order. An id missing from treeDef.packs is
        /// not guarded.
        /// </summary>
        private List<PackInfo> GetPackInfos(ClanPerksTreeDef treeDef, string[] packIds)
	    {
	        var packInfos = new List<PackInfo>();

            foreach (var packId in packIds)
            {
                var packInfo = new PackInfo();
                packInfo.packId = packId;
                packInfo.packDef = treeDef.packs[packId];
                packInfos.Add(packInfo);
            }

            return packInfos;
	    }

	}

}
