namespace Evtedor.Ads
{
    // The ad providers AdsManager takes from the container by the provider names in the defs.

    public interface ITestVideoAdManager : IAdProvider
    {
    }

    public interface ITestOfferwallManager : IAdProvider
    {
    }

    public interface IFyberVideoAdManager : IAdProvider
    {
    }

    public interface IFyberOfferwallManager : IAdProvider
    {
    }

    public interface IIronSourceVideoAdService : IAdProvider
    {
    }

    public interface IIronSourceOfferwallService : IAdProvider
    {
    }
}
