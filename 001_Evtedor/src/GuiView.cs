/*
 * Base for Unity GUI views that handles per-dialog sorting canvases, open and close animations,
 * and hiding through a CanvasGroup. Setup stores the display mode, which InOwnCanvas and the
 * back-button handler read later, and gives the two dialog modes their own Canvas. Start finds a
 * GentleAnimation and plays the open clip. AnimateClose sets a closing flag that makes a later
 * Start skip all of that. Subclasses hook in through OnOpened and OnHide.
 */
using Evtedor.Services.ViewServices;
using Elravan.Common;
using Elravan.Gui;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Evtedor.Gui.Canvases;
using Evtedor.Common;
using System;

public class GuiView<T> : View<T>, IGuiView where T : class, IViewModel
{
    /// <summary>
    /// Values match the clip indices that AnimateOpen (0) and AnimateClose (1) pass to
    /// PlayClipByIndex.
    /// </summary>
    private enum AnimationType
    {
        Open = 0,
        Close = 1
    }


    [SerializeField]
    protected GentleAnimation _gentleAnimation;

    private CanvasGroup _canvasGroup;
    protected DisplayMode _displayMode;
    protected Canvas _canvas;

    public bool IsHidden { get; private set; }
    public int SortingOrder { get; protected set; }
    public bool IsModal { get; set; }

    protected bool _closing;
    protected bool _isDialogOpened;


    protected IGuiManager GuiManager
    {
        get
        {
            return Use<IGuiManager>();
        }
    }

    /// <summary>
    /// Obtained through EnsureComponent on first access, then cached in _canvasGroup.
    /// </summary>
    private CanvasGroup CanvasGroup
	{
		get
		{
			if(_canvasGroup == null)
			{
				_canvasGroup = gameObject.EnsureComponent<CanvasGroup>();				
			}
			return _canvasGroup;
		}
	}

    public virtual void Setup(DisplayMode displayMode)
    {
        _displayMode = displayMode;

        // Only the two dialog modes get their own Canvas; for other modes _canvas stays null, so
        // ResetSortingOrder does nothing for them.
        if(!InOwnCanvas())
            return;

        _canvas = gameObject.GetComponent<Canvas>();
        if(_canvas == null)
            _canvas = gameObject.AddComponent<Canvas>();

        // Places the view two above the highest order the manager reports, offset by the static
        // canvas; e.g. static order 10 and current max 4 give SortingOrder 6 and a canvas order of
        // 16. overrideSorting is needed for a nested Canvas to use its own order, and the
        // GraphicRaycaster lets it receive UI clicks.
        SortingOrder = GuiManager.GetCurrentMaxSortingOrder() + 2;

        _canvas.overrideSorting = true;
        _canvas.sortingOrder = StaticCanvas.Instance.CanvasObject.sortingOrder + SortingOrder;
        gameObject.AddComponent<GraphicRaycaster>();
    }

    protected virtual void Start () 
    {
        // A view that began closing before its first frame skips the lookup and the open
        // animation.
        if (_closing) {
            return;
        }

        if (_gentleAnimation == null)
        {
            _gentleAnimation = gameObject.GetComponent<GentleAnimation>();
            if (_gentleAnimation == null)
            {
                // Searches only the direct children and stops at the first one that has a
                // GentleAnimation.
                foreach (Transform child in gameObject.transform)
                {
                    if ((_gentleAnimation = child.gameObject.GetComponent<GentleAnimation> ()) != null) {
                        break;
                    }
                }
            }
        }

        // At the lowest quality level the animation is dropped, so AnimateOpen marks the dialog
        // opened at once.
        if (QualitySettings.GetQualityLevel() == 0)
        {
            DisableAnimation();
        }

        AnimateOpen();
    }

    public void ResetSortingOrder()
    {
        // SortingOrder is left unchanged; only the canvas order moves back to two above the static
        // canvas.
        if(_canvas == null) return;

        _canvas.sortingOrder = StaticCanvas.Instance.CanvasObject.sortingOrder + 2;
    }

    public virtual void AnimateOpen()
    {
        if (_gentleAnimation != null)
        {
            // _isDialogOpened and OnOpened wait for the open clip's completion callback; its
            // string argument is ignored.
            _gentleAnimation.PlayClipByIndex (0, (string s) =>
            {
                _isDialogOpened = true;
                OnOpened();
            });
        }
        else
        {
            _isDialogOpened = true;
            OnOpened();
        }
    }

    public void DisableAnimation()
    {
        _gentleAnimation = null;
    }

    protected virtual void OnOpened()
    {
    }

    public virtual void AnimateClose (Action done)
    {
        // Set before the clip starts, so a Start that has not run yet returns early instead of
        // opening.
        _closing = true;

        if (_gentleAnimation != null)
        {
            _gentleAnimation.PlayClipByIndex (1, (string s) =>
            {
                done.Invoke ();
            });
        }
        else
        {
            done.Invoke();
        }
    }

    public virtual void Hide(bool hidden)
    {
        IsHidden = hidden;

        // Unity's overloaded equality treats a destroyed object as null; IsHidden is still
        // recorded, but the CanvasGroup is not touched.
        if (this == null)
        {
            return;
        }

        // Alpha 0 with raycasts and interaction off hides the view without deactivating its
        // GameObject.
        CanvasGroup.alpha = hidden ? 0.0f : 1.0f;
		CanvasGroup.blocksRaycasts = !hidden;
        CanvasGroup.interactable = !hidden;
        OnHide(hidden);
    }

    protected virtual void OnHide(bool hidden) {
    }

    public virtual bool OnAndroidBackButton()
    {
        // Returning false leaves the back press unhandled; any other mode closes the view and
        // reports the press as consumed.
        if(_displayMode == DisplayMode.None || _displayMode == DisplayMode.Screen 
            || _displayMode == DisplayMode.Component)
            return false;

        Close ();
        return true;
    }

    public virtual bool InOwnCanvas()
    {
        return _displayMode == DisplayMode.DialogAddFront || _displayMode == DisplayMode.DialogCloseOthers;
    }
}
