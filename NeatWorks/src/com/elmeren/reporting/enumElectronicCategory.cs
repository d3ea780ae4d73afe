namespace com.elmeren.reporting
{
    /// <summary>
    /// Ids, in the tax category (TaxScheduleId) list, of the categories the Form 8829, 8839, 8863
    /// and W-2G reports print by name.
    /// </summary>
    public enum enumElectronicCategory
    {
        // Form 8829: business use of home (before 2006 one category, then six lines)
        BusinessUse = -2428,
        StateHomeSale = -2483,
        StateDAndO = -2484,
        StateFinancial = -2485,
        StateRealEstate = -2486,
        StateLife = -2487,
        StateLegal = -2488,

        // Form 8839: qualified adoption expenses
        FederalOtherAdOpCourt = -2489,
        FederalOtherAtForC = -2490,
        FederalOtherTraExSta = -2491,
        FederalOtherUPimE = -2492,
        FederalOtherDirMat = -2493,

        // Form 8863: education credits
        FederalCreditPost2008 = -2494,
        FederalCreditPre2009 = -2495,

        // Form W-2G: gambling winnings
        Federal1099RWgering = -2496,
        Federal1099RWg = -2497,
        Federal1099MWg = -2498
    }
}
