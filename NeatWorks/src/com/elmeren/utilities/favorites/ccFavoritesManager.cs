using System.Collections.Generic;
using com.elmeren.database.factories;

namespace com.elmeren.utilities.favorites
{
    /// <summary>
    /// The contacts marked as favorites (for the "send to favorites" menus), read from the
    /// database on first use and kept in step as contacts are loaded, marked, deleted or restored.
    /// </summary>
    internal class ccFavoritesManager
    {
        private static ccFavoritesManager oFavoritesManager;
        private static readonly object singletonLock = new object();

        private readonly List<inFavorite> _lstFavorites = new List<inFavorite>();

        private ccFavoritesManager()
        {
        }

        public static ccFavoritesManager getFavoritesManager()
        {
            lock (singletonLock)
            {
                if (oFavoritesManager == null)
                {
                    oFavoritesManager = new ccFavoritesManager();
                    oFavoritesManager.addFavorites(ccContactFactory.GetFavorites());
                }
            }
            return oFavoritesManager;
        }

        /// <summary>
        /// Adds those of the entries that are favorites and not deleted; null entries and entries
        /// held already are skipped.
        /// </summary>
        public void addFavorites(List<inFavorite> lstFavorites)
        {
            foreach (inFavorite oFavorite in lstFavorites)
            {
                if (oFavorite != null && oFavorite.isFavorite && !oFavorite.Deleted)
                {
                    addFavorite(oFavorite);
                }
            }
        }

        public void addFavorite(inFavorite oFavorite)
        {
            if (getFavorite(oFavorite.ID) == null)
            {
                _lstFavorites.Add(oFavorite);
            }
        }

        public void removeFavorite(inFavorite oFavorite)
        {
            _lstFavorites.RemoveAll(delegate(inFavorite oHeld) { return oHeld.ID.Equals(oFavorite.ID); });
        }

        /// <summary>
        /// The favorite with this ID, or null.
        /// </summary>
        public inFavorite getFavorite(ccID oID)
        {
            return _lstFavorites.Find(delegate(inFavorite oHeld) { return oHeld.ID.Equals(oID); });
        }

        /// <summary>
        /// The favorites that have an e-mail address, sorted.
        /// </summary>
        public List<inEmailFavorite> getAllEmailFavorites()
        {
            List<inEmailFavorite> lstEmailFavorites = new List<inEmailFavorite>();
            foreach (inFavorite oFavorite in _lstFavorites)
            {
                inEmailFavorite oEmailFavorite = oFavorite as inEmailFavorite;
                if (oEmailFavorite != null)
                {
                    lstEmailFavorites.Add(oEmailFavorite);
                }
            }
            lstEmailFavorites.Sort();
            return lstEmailFavorites;
        }
    }
}
