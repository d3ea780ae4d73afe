/*
 * Joins a parent command and a child command into one command, with each reachable through a typed
 * property.
 */
using System;

namespace PriteNia.Imaging
{
    public interface IImageCommandPair<TParent, TChild> : IImageCommand, IDisposable
        where TParent : IImageCommand
        where TChild : IImageCommand
    {
        TParent ParentCommand { get; }
        TChild ChildCommand { get; }
    }
}
