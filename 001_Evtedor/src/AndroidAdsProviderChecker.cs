/*
 * Answers whether an ad provider key may be created: every key passes except the two rejected
 * below.
 */
using Elravan.Common;

[InstantiateAtRegister]
public class AndroidAdsProviderChecker : ServiceBase, IAdsProviderChecker
{
  public AndroidAdsProviderChecker()
  {
  }

  public bool IsPoviderAbailble(string provider)
  {
    if (provider == "fyberVideoAd") return false;
    if (provider == "fyberOfferwall") return false;

    return true;
  }
}
