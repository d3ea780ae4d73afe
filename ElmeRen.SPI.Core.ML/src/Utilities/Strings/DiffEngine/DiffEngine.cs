using System;
using System.Collections;

namespace ElmeRen.SPI.Core.ML.Utilities.Strings.DiffEngine
{
    /// <summary>
    /// A list of comparable items the diff engine can compare.
    /// </summary>
    public interface IDiffList
    {
        int Count();
        IComparable GetByIndex(int index);
    }

    public enum DiffResultSpanStatus
    {
        NoChange,
        Replace,
        DeleteSource,
        AddDestination
    }

    /// <summary>
    /// The longest run of the source that matches the destination from one destination index
    /// on, as found in the last source range searched.
    /// </summary>
    internal class DiffState
    {
        private const int UNKNOWN = -2;
        private const int NO_MATCH = -1;

        private int _startIndex = NO_MATCH;
        private int _length = UNKNOWN;

        public int StartIndex
        {
            get { return _startIndex; }
        }

        public int Length
        {
            get { return _length; }
        }

        public bool IsMatch
        {
            get { return _length > 0; }
        }

        public void SetMatch(int start, int length)
        {
            _startIndex = start;
            _length = length;
        }

        public void SetNoMatch()
        {
            _startIndex = NO_MATCH;
            _length = NO_MATCH;
        }

        /// <summary>
        /// The ranges searched only shrink, so a result still holds when its match lies inside
        /// the new source range and fits the destination left; "no match" always holds.
        /// </summary>
        public bool HasValidLength(int sourceStart, int sourceEnd, int maxDestLength)
        {
            if (_length == UNKNOWN)
                return false;
            if (_length == NO_MATCH)
                return true;
            return _length <= maxDestLength && _startIndex >= sourceStart && _startIndex + _length - 1 <= sourceEnd;
        }
    }

    /// <summary>
    /// One span of the diff report: a run that is unchanged, replaced, deleted from the source or
    /// added in the destination.
    /// </summary>
    public class DiffResultSpan : IComparable
    {
        private DiffResultSpanStatus _status;
        private int _destIndex;
        private int _sourceIndex;
        private int _length;

        public DiffResultSpan(DiffResultSpanStatus status, int destIndex, int sourceIndex, int length)
        {
            _status = status;
            _destIndex = destIndex;
            _sourceIndex = sourceIndex;
            _length = length;
        }

        public DiffResultSpanStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Start in the destination, -1 for a span deleted from the source.
        /// </summary>
        public int DestIndex
        {
            get { return _destIndex; }
        }

        /// <summary>
        /// Start in the source, -1 for a span added in the destination.
        /// </summary>
        public int SourceIndex
        {
            get { return _sourceIndex; }
        }

        public int Length
        {
            get { return _length; }
        }

        public int CompareTo(object obj)
        {
            return _destIndex.CompareTo(((DiffResultSpan) obj)._destIndex);
        }

        public override string ToString()
        {
            return string.Format("{0} (Dest: {1},Source: {2}) {3}", _status, _destIndex, _sourceIndex, _length);
        }
    }

    /// <summary>
    /// Compares a source with a destination list: finds the longest matching run, then the
    /// longest runs left and right of it, and reports the rest as changes.
    /// </summary>
    public class DiffEngine
    {
        private IDiffList _source;
        private IDiffList _dest;
        private ArrayList _matchList;
        private DiffStateList _stateList;

        /// <summary>
        /// Compares the lists; DiffReport then gives the result.
        /// </summary>
        public void ProcessDiff(IDiffList source, IDiffList destination)
        {
            _source = source;
            _dest = destination;
            _matchList = new ArrayList();

            int dcount = _dest.Count();
            int scount = _source.Count();
            if (dcount > 0 && scount > 0)
            {
                _stateList = new DiffStateList(dcount);
                ProcessRange(0, dcount - 1, 0, scount - 1);
            }
        }

        private void ProcessRange(int destStart, int destEnd, int sourceStart, int sourceEnd)
        {
            int bestIndex = -1;
            int bestLength = 0;
            for (int destIndex = destStart; destIndex <= destEnd; destIndex++)
            {
                int maxDestLength = destEnd - destIndex + 1;
                // no later start can hold a longer run
                if (maxDestLength <= bestLength)
                    break;

                DiffState state = _stateList.GetByIndex(destIndex);
                if (!state.HasValidLength(sourceStart, sourceEnd, maxDestLength))
                    FindLongestSourceMatch(state, destIndex, destEnd, sourceStart, sourceEnd);
                if (state.IsMatch && state.Length > bestLength)
                {
                    bestIndex = destIndex;
                    bestLength = state.Length;
                }
            }

            if (bestIndex == -1)
                return;

            int sourceIndex = _stateList.GetByIndex(bestIndex).StartIndex;
            _matchList.Add(new DiffResultSpan(DiffResultSpanStatus.NoChange, bestIndex, sourceIndex, bestLength));
            if (destStart < bestIndex && sourceStart < sourceIndex)
                ProcessRange(destStart, bestIndex - 1, sourceStart, sourceIndex - 1);
            if (bestIndex + bestLength <= destEnd && sourceIndex + bestLength <= sourceEnd)
                ProcessRange(bestIndex + bestLength, destEnd, sourceIndex + bestLength, sourceEnd);
        }

        private void FindLongestSourceMatch(DiffState state, int destIndex, int destEnd, int sourceStart, int sourceEnd)
        {
            int maxDestLength = destEnd - destIndex + 1;
            int bestIndex = -1;
            int bestLength = 0;
            for (int sourceIndex = sourceStart; sourceIndex <= sourceEnd; sourceIndex++)
            {
                int maxLength = Math.Min(maxDestLength, sourceEnd - sourceIndex + 1);
                if (maxLength <= bestLength)
                    break;

                int length = 0;
                while (length < maxLength &&
                       _dest.GetByIndex(destIndex + length).CompareTo(_source.GetByIndex(sourceIndex + length)) == 0)
                    length++;
                if (length > bestLength)
                {
                    bestIndex = sourceIndex;
                    bestLength = length;
                }
            }

            if (bestIndex == -1)
                state.SetNoMatch();
            else
                state.SetMatch(bestIndex, bestLength);
        }

        /// <summary>
        /// The spans of the last ProcessDiff, in destination order.
        /// </summary>
        public ArrayList DiffReport()
        {
            ArrayList report = new ArrayList();
            int dcount = _dest.Count();
            int scount = _source.Count();

            _matchList.Sort();
            int destIndex = 0;
            int sourceIndex = 0;
            foreach (DiffResultSpan match in _matchList)
            {
                AddChanges(report, destIndex, match.DestIndex, sourceIndex, match.SourceIndex);
                report.Add(match);
                destIndex = match.DestIndex + match.Length;
                sourceIndex = match.SourceIndex + match.Length;
            }
            AddChanges(report, destIndex, dcount, sourceIndex, scount);
            return report;
        }

        /// <summary>
        /// Reports the gap between two matches: replaced where both sides have items, then what
        /// is left over as added or deleted.
        /// </summary>
        private void AddChanges(ArrayList report, int destStart, int destEnd, int sourceStart, int sourceEnd)
        {
            int destLength = destEnd - destStart;
            int sourceLength = sourceEnd - sourceStart;
            int replaced = Math.Min(destLength, sourceLength);
            if (replaced > 0)
                report.Add(new DiffResultSpan(DiffResultSpanStatus.Replace, destStart, sourceStart, replaced));
            if (destLength > replaced)
                report.Add(new DiffResultSpan(DiffResultSpanStatus.AddDestination, destStart + replaced, -1, destLength - replaced));
            else if (sourceLength > replaced)
                report.Add(new DiffResultSpan(DiffResultSpanStatus.DeleteSource, -1, sourceStart + replaced, sourceLength - replaced));
        }
    }
}
