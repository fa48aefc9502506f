/*
 * Applies a serialized uniform scale to the price layout whenever the value changes. The
 * last-applied value starts at 0, so the first Update with a layout assigned applies the scale.
 */
using UnityEngine;

public class GlobalItemPopupPriceAnimator : MonoBehaviour
{
    [SerializeField] protected GameObject _priceLayout;
    protected float _priceLayoutScaleLast;
    [SerializeField]protected float _priceLayoutScale = 1.0f;


    protected virtual void Update()
    {
        if (_priceLayout != null ) {
            if (_priceLayoutScaleLast != _priceLayoutScale)
            {
                _priceLayout.transform.localScale = new Vector3(_priceLayoutScale, _priceLayoutScale, _priceLayoutScale);
                _priceLayoutScaleLast = _priceLayoutScale;
            }
        }
    }
}
