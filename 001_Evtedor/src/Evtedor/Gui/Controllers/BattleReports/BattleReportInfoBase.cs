/*
 * Holds the state and setup shared by every battle report info panel. Init stores the services,
 * the report and the display mode, asks the subclass for its four posting flags and builds a
 * posting helper from them. It also registers the panel's game object with the touch-outside
 * handler, and OnDestroy removes that registration. Subclasses call base.Init before their own
 * work, so these fields are set when they read them. FitToScreen shifts the inner content
 * vertically based on the panel's position and its parent's height.
 */
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.battleReport;
using UnityEngine;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public abstract class BattleReportInfoBase : MonoBehaviour
    {
        [SerializeField]
        protected GameObject _content;
        protected IGuiManager _guiManager;
        protected BattleReport _battleReport;
        protected ISharedLogic _sharedLogic;
        protected IDataCenter _dataCenter;
        protected TouchOutsideHandler _touchOutsideHandler;
        protected BattleReportCell.CreateInfoMode _mode;

        protected BattleReportPosting _postingProvider;
        
        protected abstract void InitBattleReportPosting(out bool isNpc, out bool isAttack, out bool isRevenge, out bool isMine);

        /// <summary>
        /// Expects Init to have run, since Init is the only place the handler is assigned.
        /// </summary>
        protected virtual void OnDestroy()
        {
            this._touchOutsideHandler.RemoveHost(this.gameObject);
        }

        public virtual void Init(IGuiManager guiManager, BattleReport battleReport, ISharedLogic sharedLogic, IDataCenter dataCenter, TouchOutsideHandler touchOutsideHandler, BattleReportCell.CreateInfoMode mode)
        {
            this._guiManager = guiManager;
            this._sharedLogic = sharedLogic;
            this._battleReport = battleReport;
            this._dataCenter = dataCenter;
            this._touchOutsideHandler = touchOutsideHandler;
            this._mode = mode;

            bool isNpc;
            bool isAttack;
            bool isRevenge;
            bool isMine;

            // This runs after the fields above are set, because overrides read the report and
            // shared logic to work out isMine.
            InitBattleReportPosting(out isNpc, out isAttack, out isRevenge, out isMine);
            this._postingProvider = new BattleReportPosting(this._sharedLogic, this._battleReport, isNpc, isAttack, isRevenge, isMine);

            this._touchOutsideHandler.AddHost(this.gameObject);
        }

        protected void TryPost()
        {
            // The helper stays null until Init has run.
            if (this._postingProvider != null)
            {
                this._postingProvider.TryPost();
            }
        }

        public void FitToScreen()
        {
            var rectTransform = (RectTransform) this.transform;
            var parent = (RectTransform) rectTransform.parent;

            var content = (RectTransform) this._content.transform;

            var offset = rectTransform.anchoredPosition.y - rectTransform.sizeDelta.y / 2;
            // Example: an anchored y of 300 and a height of 200 give an offset of 200; with a
            // parent 350 high, d = 350 - 400 = -50, so the content drops by 50. An anchored y of
            // 50 gives an offset of -50, and the content rises by 50.
            if (offset > 0)
            {
                var d = parent.rect.height - (rectTransform.sizeDelta.y + offset);
                if (d < 0)
                {
                    content.anchoredPosition += new Vector2(0, d);
                }
            }
            else
            {
                content.anchoredPosition += new Vector2(0, -offset);
            }
        }
    }
}
