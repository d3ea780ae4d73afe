/*
 * An ActiveReports image report that takes a ccImageReportGenerator as its fetch-data handler,
 * runs, and exposes its line items and page text box.
 */
using DataDynamics.ActiveReports;
using System.Collections;


namespace com.elmeren.printing.reports
{
	internal interface inImageReport
	{
        ArrayList getImageLineItemDisplayList();
        void setFetchDataEventHandler(ccImageReportGenerator oImageReportGenerator);
        void runImageReport();
        DataDynamics.ActiveReports.TextBox getPageTextBox();
	}
}
