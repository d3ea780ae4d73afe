/*
 * Holds capture providers in a List and lets callers look them up by name, add, remove, count and
 * enumerate them. Each member that touches the list takes m_providerLock first. That lock is
 * static, so every collection with the same type arguments shares one lock and waits on the
 * others. The name indexer walks the list in insertion order, and Add accepts duplicates, so names
 * are not kept unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriteNia.nCapture.CaptureSource;

namespace PriteNia.nCapture.CaptureProviders
{
    #region CaptureProviderCollection

    /// <summary>
    /// A collection class containing all capture providers in the application.
    /// </summary>
    public class CaptureProviderCollection<TSource, TSettings, TSourceCollection, TPage, TResult> : ICaptureProviderCollection<TSource, TSettings, TSourceCollection, TPage, TResult>
        where TSource : ICaptureSource<TSettings, TPage, TResult> 
        where TSettings : CaptureSource.Settings.ICaptureSourceSettings
        where TSourceCollection : ICaptureSourceCollection<TSource, TSettings, TPage, TResult>
        where TPage : ICapturePage
        where TResult : ICaptureSourceResult
    {
        #region Fields

        /// <summary>
        /// A lock object to use in synchronizing the provider collection.
        /// </summary>
        private static readonly object m_providerLock = new object();

        /// <summary>
        /// The interal generic collection used to implement the generic interface.
        /// </summary>
        private ICollection<ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult>> m_captureProviders;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Constructs the provider collection with no providers in it.
        /// </summary>
        public CaptureProviderCollection()
        {
            // Create the internal collection.
            m_captureProviders = new List<ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult>>();
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Returns the provider from the collection with the given name.  Throws
        /// an exception if the provider could not be found.
        /// </summary>
        /// <param name="name">The name of the provider.</param>
        /// <returns>The provider.</returns>
        public ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> this[string name]
        {
            // Returns the first provider in insertion order whose Name compares equal by
            // String.CompareTo, which is culture-sensitive; with providers named A, B and A added
            // in that order, the first A is returned.
            get
            {
                lock (m_providerLock)
                {
                    foreach (ICaptureProvider<TSource, TSettings, TSourceCollection, TPage, TResult> nextProvider
                        in m_captureProviders)
                    {
                        if (nextProvider.Name.CompareTo(name) == 0)
                        {
                            // Found it, return it.
                            return nextProvider;
                        }
                    }

                    // Reached when no name matches, including on an empty collection; a null name
                    // never matches, since CompareTo(null) returns 1.
                    throw new KeyNotFoundException("The specified provider cannot be found.");
                }
            }
        }

        #endregion Methods

        #region ICaptureProviderCollection<TSource,TSettings,TSourceCollection,TPage,TResult> Members

        /// <summary>
        /// No check for an existing provider or name is made, so the same provider or a repeated
        /// name can be added more than once.
        /// </summary>
        public void Add(ICaptureProvider<TSource, TSettings, TSourceCollection, TPage,
            TResult> item)
        {
            lock (m_providerLock)
            {
                m_captureProviders.Add(item);
            }
        }

        public void Clear()
        {
            lock (m_providerLock)
            {
                m_captureProviders.Clear();
            }
        }

        /// <summary>
        /// Uses the List's default equality for the provider type, which is reference equality
        /// unless the provider overrides Equals.
        /// </summary>
        public bool Contains(ICaptureProvider<TSource, TSettings, TSourceCollection, TPage,
            TResult> item)
        {
            lock (m_providerLock)
            {
                return m_captureProviders.Contains(item);
            }
        }

        /// <summary>
        /// Copies in insertion order, and the array must have room from arrayIndex on; three
        /// providers at arrayIndex 2 need a length of at least 5.
        /// </summary>
        public void CopyTo(ICaptureProvider<TSource, TSettings, TSourceCollection, TPage,
            TResult>[] array, int arrayIndex)
        {
            lock (m_providerLock)
            {
                m_captureProviders.CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get
            {
                int count;
                lock (m_providerLock)
                {
                    count = m_captureProviders.Count;
                }
                return count;
            }
        }

        public bool IsReadOnly
        {
            get
            { 
                return m_captureProviders.IsReadOnly;
            }
        }

        /// <summary>
        /// When a provider was added twice, only its first occurrence is removed; returns false if
        /// nothing matched.
        /// </summary>
        public bool Remove(ICaptureProvider<TSource, TSettings, TSourceCollection, TPage,
            TResult> item)
        {
            lock (m_providerLock)
            {
                return m_captureProviders.Remove(item);
            }
        }

        #endregion

        #region IEnumerable<ICaptureProvider<TSource,TSettings,TSourceCollection,TPage,TResult>> Members

        /// <summary>
        /// The lock covers only obtaining the List enumerator; the loop that consumes it runs after
        /// the lock is released, and the List enumerator throws if the list changes during that
        /// enumeration.
        /// </summary>
        public IEnumerator<ICaptureProvider<TSource, TSettings, TSourceCollection,
            TPage, TResult>> GetEnumerator()
        {
            lock (m_providerLock)
            {
                return m_captureProviders.GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Non-generic form returning the same List enumerator, for callers using
        /// System.Collections.IEnumerable.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            lock (m_providerLock)
            {
                return m_captureProviders.GetEnumerator();
            }
        }

        #endregion
    }
#endregion CaptureProviderCollection

}
