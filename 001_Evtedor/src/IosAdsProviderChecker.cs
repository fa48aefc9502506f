/*
 * Answers whether an ad provider key may be created; it rejects only the two keys checked below
 * and passes all others.
 */
using Elravan.Common;

[InstantiateAtRegister]
public class IosAdsProviderChecker : ServiceBase,IAdsProviderChecker
{
 
    public IosAdsProviderChecker()
    {
    }

    public bool IsPoviderAbailble(string provider)
    {
	    if(provider == "ironSourceAdVideo") return false;
	    if(provider == "ironSourceOfferwall") return false;    
        return true;
    }
}
