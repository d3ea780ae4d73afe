using System.Collections.Generic;

namespace com.elmeren.gui.menus
{
    /// <summary>
    /// Which controls and menu items are enabled in which application states:
    /// rules.Enable(button).When(AppState.Doc_Selected_Grid1). Each When adds one more state in
    /// which the item is enabled. The rules of several parts (grids, image viewer, the main
    /// window's shared menus) are joined with Merge.
    /// </summary>
    internal class ControlEnablingRules
    {
        private readonly Dictionary<object, List<AppState>> _rules = new Dictionary<object, List<AppState>>();

        /// <summary>
        /// The item (a control, tool strip item, menu item or bar item: anything with an Enabled
        /// property) whose states follow in When.
        /// </summary>
        public ccEnablingRule Enable(object oItem)
        {
            List<AppState> lstStates;
            if (!_rules.TryGetValue(oItem, out lstStates))
            {
                lstStates = new List<AppState>();
                _rules.Add(oItem, lstStates);
            }
            return new ccEnablingRule(lstStates);
        }

        public void Merge(ControlEnablingRules oOtherRules)
        {
            if (oOtherRules == null)
            {
                return;
            }
            foreach (KeyValuePair<object, List<AppState>> oRule in oOtherRules._rules)
            {
                ccEnablingRule oEnablingRule = Enable(oRule.Key);
                foreach (AppState eState in oRule.Value)
                {
                    oEnablingRule.When(eState);
                }
            }
        }

        /// <summary>
        /// Every item with the states in which it is enabled.
        /// </summary>
        internal IDictionary<object, List<AppState>> Rules
        {
            get { return _rules; }
        }

        internal class ccEnablingRule
        {
            private readonly List<AppState> _lstStates;

            internal ccEnablingRule(List<AppState> lstStates)
            {
                _lstStates = lstStates;
            }

            public ccEnablingRule When(AppState eState)
            {
                if (!_lstStates.Contains(eState))
                {
                    _lstStates.Add(eState);
                }
                return this;
            }
        }
    }
}
