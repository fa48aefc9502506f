/*
 * Turns a Google Play purchase into a JSON receipt string, built once in the constructor and
 * returned unchanged by Receipt.
 */
namespace Elravan.Payments.Android
{
    using System.Collections.Generic;

    using JsonFx.Json;

    using Prime31;

    internal class GooglePurchaseReceiptProvider : IReceiptProvider
    {
        private readonly string _receipt;

        public GooglePurchaseReceiptProvider(GooglePurchase googlePurchase, GoogleSkuInfo skuInfo)
        {
            _receipt = GenerateReceipt(googlePurchase, skuInfo);
        }

        private string GenerateReceipt(GooglePurchase purchase, GoogleSkuInfo skuInfo)
        {
            // The store's original purchase JSON and its signature are passed on unchanged, under
            // data and signature.
            var result = new Dictionary<string, object>
                             {
                                 { "data", purchase.originalJson },
                                 { "signature", purchase.signature }
                             };

            if (skuInfo != null)
            {
                // Without sku info the receipt has no price or currency. Micros are divided by one
                // million: 1 990 000 becomes 1.99.
                result.Add("price", skuInfo.priceAmountMicros / (float)1000000);
                result.Add("currency", skuInfo.priceCurrencyCode);
            }

            return JsonWriter.Serialize(result);
        }

        public string Receipt
        {
            get { return _receipt; }
        }
    }
}
