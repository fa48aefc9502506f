/*
 * Chat channels; None comes last, so Clan is the zero default.
 */
using Evtedor.SharedLogic;
using System;

namespace Evtedor.Chat
{
    [System.Serializable]
    public enum ChatChannel
    {
        Clan,
        Country,
        User,
        None
    }
}
