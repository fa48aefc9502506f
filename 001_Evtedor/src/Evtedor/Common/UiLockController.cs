/*
 * Keeps a process-wide UI lock built from owner tokens, and the UI counts as locked while at least
 * one token is held. Lock adds or removes a token, and only a change between locked and unlocked
 * calls Visualize. Visualize locks or unlocks all buttons, toggles the connection indicator and,
 * on locking, fades in a global desaturation shader value over two seconds through a per-frame
 * update. Tokens may be taken before Init, which then applies the current state. Uninit drops all
 * tokens and releases the desaturation material.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using UnityEngine;

namespace Evtedor.Common
{
  public static class UiLockController
  {
    public static bool Locked
    {
      get
      {
        return _locks.Count > 0;
      }
    }

    public static Material LockedMaterial { get; private set; }

    /// <summary>
    /// Each owner appears here at most once, because Lock does not add a token that is already
    /// present.
    /// </summary>
    static List<object> _locks = new List<object>();
    static ButtonsController _buttonsController; 
    static IGuiManager _guiManager;

    static float? _animStartTime = null;
    static readonly float animDuration = 2f;

    static bool _initialized = false;

    public static void Init(ButtonsController buttonsController,
      IGuiManager guiManager)
    {
      Tracer.Log(string.Format(
        "UiLockController.Init({0})", Locked));
      _buttonsController = buttonsController;
      _guiManager  = guiManager;

      _initialized = true;

      // Locks taken before Init were recorded without any visuals, so they are shown now.
      if (Locked)
        Visualize();
    }

    public static void Uninit()
    {
      _initialized = false;
      _buttonsController = null;
      _guiManager = null;

      _locks.Clear();

      UpdateProvider.Instance.UnSubscribeUpdate(AnimateDesaturation);
      if (LockedMaterial != null)
        Resources.UnloadAsset(LockedMaterial);
      LockedMaterial = null;
    }

    public static void Lock(object ownerToken, bool locked)
    {
      // A null ownerToken throws at this point, before the set of tokens changes.
      Tracer.Log(string.Format(
        "UiLockController.Lock({0}, {1})", ownerToken.GetType().Name,
        locked));
      bool prevLocked = Locked;

      if (locked && !_locks.Contains(ownerToken))
        _locks.Add(ownerToken);
      else if (!locked && _locks.Contains(ownerToken))
        _locks.Remove(ownerToken);

      // For example, when a second owner locks while another already holds the lock, Locked stays
      // true and nothing is redrawn.
      if (prevLocked == Locked)
        return;

      if (_initialized)
        Visualize();
    }
    
    private static void Visualize()
    {
      Tracer.Log(string.Format(
        "UiLockController.Visualize({0})", Locked));

      if (Locked)
      {
        if (LockedMaterial == null)
          LockedMaterial = Resources.Load<Material>("Materials/DesaturateGlobal");

        _animStartTime = Time.time;
        Shader.SetGlobalFloat("_DesaturateGlobal", 0f);
        UpdateProvider.Instance.SubscribeUpdate(AnimateDesaturation);
      }
      else
      {
        UpdateProvider.Instance.UnSubscribeUpdate(AnimateDesaturation);
      }

      _buttonsController.LockAllButtons(Locked);
      _guiManager.ShowConnection(Locked);
    }


    /// <summary>
    /// Ramps the shader value linearly: 0.5 s after locking it is 0.25. From 2 s on it is held at 1
    /// and the start time is cleared, so later frames return early.
    /// </summary>
    private static void AnimateDesaturation()
    {
      if (_animStartTime == null)
        return;
      var dt = Time.time - _animStartTime.Value;

      if (dt >= animDuration)
      {
        Shader.SetGlobalFloat("_DesaturateGlobal", 1f);
        _animStartTime = null;
        return;
      }
      Shader.SetGlobalFloat("_DesaturateGlobal", dt / animDuration);
    }
  }
}
