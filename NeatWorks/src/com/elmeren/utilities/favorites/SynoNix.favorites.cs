/*
 * Declares the kinds of favorite, with AllFavorites as 0, and a read-only, comparable favorite
 * contract giving name, ID, kind and flags, plus an email variant exposing its contact email.
 */
using System;
using System.Windows.Forms;
using com.elmeren.user.contacts;
using com.elmeren.gui.controls;

namespace com.elmeren.utilities.favorites
{
    public enum enumFavoriteTypes
    {
        AllFavorites = 0,
        Email,
        Telephone,
        Address
    }

    interface inFavorite : IComparable
	{
		string DisplayName {get;}

		ccID ID {get;}

		enumFavoriteTypes FavoriteType {get;}

        bool isFavorite { get;}

        bool Deleted { get;}

	}

    interface inEmailFavorite : inFavorite
    {
        user.contacts.ccContactEmail ContactEmail { get; }
    }
}
