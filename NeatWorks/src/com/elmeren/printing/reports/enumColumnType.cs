/*
 * Report column value kinds 0 to 7; true and false have codes separate from boolean.
 */
namespace com.elmeren.printing.reports
{
	public enum enumColumnType
	{
        iTRUE_VALUE = 0,
        iFALSE_VALUE = 1,
        iBOOLEAN_VALUE = 2,
        iDATE_VALUE = 3,
        iMONEY_VALUE = 4,
        iOTHER_VALUE = 5,
        iATTACHED_VALUE = 6,
        iLONG_DATE_VALUE = 7,
	}
}
