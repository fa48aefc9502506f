/*
 * Fills a purchase button's description and price, with an optional discount badge and a
 * crossed-out old price. Init always hides the old price first. InitSale calls Init and then shows
 * the old price again, so a button reused for a normal offer does not keep a sale price from an
 * earlier call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceButton : MonoBehaviour
{
    [SerializeField] private Text _descText = null;
    [SerializeField] private Text _priceText = null;
    [SerializeField] private Text _oldPriceText = null;
    [SerializeField] private GameObject _discountObject = null;

    public void Init(string descText, string priceText, int discountPct = 0)
    {
        if (_oldPriceText != null)
            _oldPriceText.gameObject.SetActive(false);

        _descText.text = descText;
        _priceText.text = priceText;
        if (_discountObject != null)
        {
            // A discount of 0 hides the badge. Any other value is shown in the badge's first Text
            // child, for example 15 as "15%".
            if (discountPct == 0)
                _discountObject.SetActive(false);
            else
            {
                _discountObject.SetActive(true);
                // Passing true also finds a Text on an inactive child, which matters because the
                // badge's children may have been hidden before.
                var textComp = _discountObject.GetComponentInChildren<Text>(true);
                textComp.text = string.Format("{0}%", discountPct);
            }
        }
    }

    public void InitSale(string descText, string priceText, string oldPrice, int discountPct = 0)
    {
        Init(descText, priceText, discountPct);
        // Without an old-price field, a sale shows like a plain price, with the discount badge as
        // the only difference.
        if (_oldPriceText == null)
            return;

        _oldPriceText.gameObject.SetActive(true);
        _oldPriceText.text = oldPrice;
    }
}
