using System;
using System.Collections.Generic;

using PriteNia.nCapture.CaptureSource;
using PriteNia.nCapture.CaptureSource.Settings;

namespace PriteNia.nCapture.CaptureProviders
{
    /// <summary>
    /// Collection of providers, indexed by provider name.
    /// </summary>
    public interface ICaptureProviderCollection<TSource, TSettings, TSourceCollection, TPage, TResult> : ICollection<ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult>>
        where TSource       : ICaptureSource<TSettings, TPage, TResult>
        where TSettings     : ICaptureSourceSettings
        where TSourceCollection      : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage         : ICapturePage
        where TResult       : ICaptureSourceResult
    {
        /// <summary>
        /// Indexer that returns a capture provider for the given name, if one exists.
        /// </summary>
        /// <param name="name">Name to search for</param>
        /// <returns>Reference to the <see cref"T:CaptureProvider">, or null.</returns>
        /// <exception cref="ArgumentException">If a provider with the specified name is not in the collection.</exception>
        ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> this[String name] { get; }
    }
}
