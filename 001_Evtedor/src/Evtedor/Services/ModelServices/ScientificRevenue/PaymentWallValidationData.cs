/*
 * Holds a signed JSON payment wall with its signature; both are set in the constructor and kept as
 * public fields.
 */
namespace Evtedor.Services.ModelServices.ScientificRevenue
{
    public class PaymentWallValidationData
    {
        public string signedJson;
        public string signature;

        public PaymentWallValidationData(string signedJson, string signature)
        {
            this.signedJson = signedJson;
            this.signature = signature;
        }
    }
}
