using System.Collections.Generic;
using com.elmeren.utilities;

namespace com.elmeren.gui.menus
{
    /// <summary>
    /// Enables and disables the items of one screen's rules as its state changes. The states come
    /// in groups (the selection in the top grid, the selection in the bottom grid, a row or a
    /// comment to paste, an image, tax reports, scanning); a new state replaces the one of its
    /// group. An item is enabled when one of its states holds: AllStates always, a
    /// Multiple_Doc_Selected state also when one document is selected (one or more), any other
    /// state when it is the current one of its group. An item none of whose states belongs to
    /// the changed group keeps its state. The screen's object type is given by its callers but
    /// not needed.
    /// </summary>
    internal class ControlEnablingManager
    {
        private enum StateGroup { Grid1, Grid2, PasteRow, PasteComment, Image, SpecialImage, None, TaxReports, Scan, All }

        private readonly ControlEnablingRules _rules;
        private readonly Dictionary<StateGroup, AppState> _currentStates = new Dictionary<StateGroup, AppState>();

        public ControlEnablingManager(ControlEnablingRules rules, enumObjectTypes objectType)
        {
            _rules = rules;
        }

        public void UpdateToNewState(AppState newState)
        {
            StateGroup changedGroup = GetGroup(newState);
            _currentStates[changedGroup] = newState;

            foreach (KeyValuePair<object, List<AppState>> rule in _rules.Rules)
            {
                bool affected = false;
                bool enabled = false;
                foreach (AppState state in rule.Value)
                {
                    affected |= GetGroup(state) == changedGroup;
                    enabled |= Holds(state);
                }
                if (affected)
                {
                    SetEnabled(rule.Key, enabled);
                }
            }
        }

        /// <summary>
        /// The state of a grid's selection, with the number of selected rows, which the state
        /// already tells (none, one, several).
        /// </summary>
        public void UpdateToNewState(AppState newState, int rowCount)
        {
            UpdateToNewState(newState);
        }

        private bool Holds(AppState state)
        {
            if (state == AppState.AllStates)
            {
                return true;
            }
            AppState current;
            if (!_currentStates.TryGetValue(GetGroup(state), out current))
            {
                return false;
            }
            if (current == state)
            {
                return true;
            }
            return (state == AppState.Multiple_Doc_Selected_Grid1 && current == AppState.Doc_Selected_Grid1) ||
                   (state == AppState.Multiple_Doc_Selected_Grid2 && current == AppState.Doc_Selected_Grid2);
        }

        private static StateGroup GetGroup(AppState state)
        {
            switch (state)
            {
                case AppState.No_Doc_Selected_Grid1:
                case AppState.Doc_Selected_Grid1:
                case AppState.Multiple_Doc_Selected_Grid1:
                    return StateGroup.Grid1;
                case AppState.No_Doc_Selected_Grid2:
                case AppState.Doc_Selected_Grid2:
                case AppState.Multiple_Doc_Selected_Grid2:
                    return StateGroup.Grid2;
                case AppState.PasteRowAvailable:
                case AppState.No_PasteRowAvailable:
                    return StateGroup.PasteRow;
                case AppState.PasteCommentAvailable:
                case AppState.No_PasteCommentAvailable:
                    return StateGroup.PasteComment;
                case AppState.Image_Available:
                case AppState.No_Image_Available:
                    return StateGroup.Image;
                case AppState.Special_Image_Event:
                    return StateGroup.SpecialImage;
                case AppState.Tax_Reports_Available:
                case AppState.No_Tax_Reports_Available:
                    return StateGroup.TaxReports;
                case AppState.Ok_To_Scan:
                case AppState.Not_Ok_To_Scan:
                    return StateGroup.Scan;
                case AppState.None:
                    return StateGroup.None;
                default:
                    return StateGroup.All;
            }
        }

        /// <summary>
        /// Controls, tool strip items, menu items and bar items all have an Enabled property.
        /// </summary>
        private static void SetEnabled(object item, bool enabled)
        {
            System.Reflection.PropertyInfo enabledProperty = item.GetType().GetProperty("Enabled");
            if (enabledProperty != null && enabledProperty.CanWrite)
            {
                enabledProperty.SetValue(item, enabled, null);
            }
        }
    }
}
