/*
 * Disposable with an empty constructor and Dispose, so a using block adds nothing.
 */
using System;

public class ProfileSample : IDisposable
{
    public ProfileSample(String name)
    {
    }

    public void Dispose()
    {
    }
}
