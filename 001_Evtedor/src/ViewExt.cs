using Elravan.Common;

/// <summary>
/// static class for view initialization - looks bit promiscuous
/// </summary>
public static class ViewExt
{
    /// <summary>
    /// Gives the view its view model first, then the view model's service container.
    /// </summary>
    public static void Init(this IView view, IViewModel vm)
    {
        view.SetViewModel(vm, true);
        vm.ShareContainer(view);
    }
}
