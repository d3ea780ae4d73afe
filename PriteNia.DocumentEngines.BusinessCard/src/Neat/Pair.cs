/*
 * A serializable pair of two public, writable fields; because it is a struct, each assignment
 * copies both values.
 */
using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    [Serializable]
    internal struct Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }

}
