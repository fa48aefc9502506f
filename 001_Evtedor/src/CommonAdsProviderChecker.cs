/*
 * Passes every ad provider key, so the provider check filters nothing out.
 */
using Elravan.Common;

[InstantiateAtRegister]
public class CommonAdsProviderChecker : ServiceBase,IAdsProviderChecker
{
    public CommonAdsProviderChecker()
    {
    }

    public bool IsPoviderAbailble(string provider)
    {
        return true;
    }
}
