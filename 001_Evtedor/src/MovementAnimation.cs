/*
 * Drives a value from one point to another over unscaled time with a coroutine run on a host
 * MonoBehaviour, handing each frame's point to a caller's setter. A new move stops the running one
 * first, and every stop fires OnComplete once and then clears its subscribers.
 */
using System;
using System.Collections;
using UnityEngine;

public class MovementAnimation
{
    private IEnumerator _scrollAnimation;
    private MonoBehaviour _handler;

    public MovementAnimation(MonoBehaviour handler)
    {
        this._handler = handler;
    }

    public bool IsActive => this._scrollAnimation != null;

    public event Action OnComplete;

    public void MoveAnimated(Vector3 cur, Vector3 to, float time, Action<Vector3> SetCurPoint, bool withAcceleration = false)
    {
        if (this._scrollAnimation != null)
            this.StopAnimation();
        this._scrollAnimation = this.AnimateMovement(cur, to, time, SetCurPoint, withAcceleration);
        if (this._handler != null)
            this._handler.StartCoroutine(this._scrollAnimation);
    }

    public void StopAnimation()
    {
        if (this._handler != null && this._scrollAnimation != null)
            this._handler.StopCoroutine(this._scrollAnimation);
        this._scrollAnimation = null;
        if (this.OnComplete == null)
            return;
        // Cleared before invoking, so a handler that subscribes again is kept for the next stop.
        Action onComplete = this.OnComplete;
        this.OnComplete = null;
        onComplete();
    }

    private IEnumerator AnimateMovement(
      Vector3 from,
      Vector3 to,
      float time,
      Action<Vector3> SetCurPoint,
      bool withAcceleration)
    {
        var timepassDelta = Time.unscaledDeltaTime;
        var speedChangePoint = time / 2f;
        // Starting at 0.01 means a time of 0.01 or less skips the loop and snaps straight to the
        // target.
        var timePass = 0.01f;
        for (; timePass <= (double) time; timePass += (withAcceleration ? timepassDelta : Time.unscaledDeltaTime))
        {
            if (withAcceleration)
                timepassDelta = Mathf.Max(0.001f, (double) timePass >= (double) speedChangePoint ? Time.unscaledDeltaTime * (time - timePass) / time : Time.unscaledDeltaTime * timePass / time);
            var point = Vector3.Lerp(from, to, timePass / time);
            SetCurPoint(point);
            yield return null;
        }
        SetCurPoint(to);
        this.StopAnimation();
    }

    public void Dispose()
    {
        StopAnimation();
        _handler = null;
    }
}
