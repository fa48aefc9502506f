/*
 * Service contract that answers whether a named ad provider is available.
 */
using System;
using Elravan.Common;

public interface IAdsProviderChecker : IServiceBase, IContainerDependent, IDisposable
{
    bool IsPoviderAbailble(string provider);
}
