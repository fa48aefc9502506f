/*
 * Pairs a view-model getter with a view setter, so Execute copies one value from the view-model
 * onto the view.
 */
using Elravan.Common;

public class BindingRecord<T> where T : class, IViewModel
{
    private readonly Setter _viewSetter;
    private readonly Getter _vmGetter;

    public BindingRecord(Setter viewSetter, Getter vmGetter)
    {
        _viewSetter = viewSetter;
        _vmGetter = vmGetter;
    }

    public void Execute(IView view, T vm)
    {
        var val = _vmGetter(vm);
        _viewSetter(view, val);
    }
}
