/// <summary>
/// Step condition kinds; ViewCreated is 0, so it is the value of an unset field.
/// </summary>
public enum StepCondition
{
    ViewCreated = 0,
    ViewClosed = 1,
    ViewDisposed = 2,
    Custom = 3,
    NextFrame = 4,
}
