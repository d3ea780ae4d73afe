namespace com.elmeren.reporting
{
    /// <summary>
    /// Ids, in the tax category (TaxScheduleId) list, of the Schedule C categories the Schedule C
    /// report prints by name. The 2005 layout uses the three "2005" categories; the business use of
    /// home parts are the Form 8829 categories (see enumElectronicCategory).
    /// </summary>
    public enum enumTaxScheduleId
    {
        VehicleExpenses2005 = -2388,
        NetProfitLossBusinessUsingCashBasis = -2422,
        BusinessExpenses2005 = -2423,
        OtherExpenses2005 = -2424,
        MethodOfAccountingCashx = -2425,
        MethodOfAccountingAccrual = -2426,
        SalesServicesAndOtherIncome = -2427,
        ExpensesForBusinessUseOfHome = -2428,
        AmortizationSection = -2429,
        VehicleExpenses2006 = -2430,
        AmortizationSection2006 = -2431,
        PartIIIOfLine13 = -2432,
        PartIVOfLine13 = -2433,
        PartVOfLine13 = -2434,
        SalaryAndBenefitsClaimedOnForm8844 = -2435,
        PartVIOfLine48 = -2436,
        PartIOfLine49 = -2437,
        PartVIIISection = -2438,
        PartIXSection = -2439,
        CompleteProductionCostsSection = -2440,
        PartV2006Section = -2441,
        PartVI2006Section = -2442,
        PartIOfNetProfitOrLossSection = -2443,
        PartVOfNetProfitOrLossSection = -2444,
        BusinessExpensesForPart23 = -2445,
        EstimatedTaxFor2006 = -2446,
        BusinessGiftsBadDebtFromSalesAndOtherExpenses = -2447,
        TaxIncreaseDueToBadDebts = -2448,
        DepreciationAndSection179Deduction = -2449,
        PartIOfForm4562 = -2450,
        BusinessUseOfHomePart1 = -2483,
        BusinessUseOfHomePart2 = -2484,
        BusinessUseOfHomePart3 = -2485,
        BusinessUseOfHomePart4 = -2486,
        BusinessUseOfHomePart5 = -2487,
        BusinessUseOfHomePart6 = -2488,
        InformationOnYourVehicle = -2499,
        PartIIOfForm4562 = -2500
    }
}
