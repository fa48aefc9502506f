/*
 * A disposable handler with one parameterless Handle action.
 */
using System;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    public interface ISocialButtonClickHandler : IDisposable
    {
        void Handle();
    }
}
