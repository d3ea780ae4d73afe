/*
 * Works on a fresh empty company file through QBFC in two separate sessions. The first session
 * adds a vendor and then a bill with one expense line. The second session queries vendors, tries
 * to add the same vendor in capitals and pays the bill by check, all in one message set. Only the
 * bill's TxnID is carried between sessions, so a successful payment shows the bill was kept. Each
 * session opens with OpenConnection2 then BeginSession and closes with EndSession then
 * CloseConnection.
 */
using System;
using System.IO;
using Interop.QBFC7;
using Xunit;

namespace StandIns.Tests
{
	public class QuickBooksTests
	{
		[Fact]
		public void KeepsVendorsAndBillsInTheCompanyFileAcrossSessions()
		{
			string companyFile = Path.Combine(Path.GetTempPath(), "company-" + Guid.NewGuid().ToString("N") + ".qbw");
			File.WriteAllText(companyFile, "");

			// as NeatWorks's ccQBExportForm does it: a new vendor, then a bill to an expense account
			QBSessionManager first = new QBSessionManagerClass();
			first.OpenConnection2(String.Empty, "Suite", ENConnectionType.ctLocalQBD);
			first.BeginSession(companyFile, ENOpenMode.omMultiUser);
			IMsgSetRequest request = first.CreateMsgSetRequest("US", 2, 1);
			request.AppendVendorAddRq().Name.SetValue("Corner Store");
			// The vendor is added in a request of its own so its ListID is known before the bill
			// that refers to it is built.
			IVendorRet vendor = (IVendorRet)first.DoRequests(request).ResponseList.GetAt(0).Detail;
			request = first.CreateMsgSetRequest("US", 2, 1);
			IBillAdd bill = request.AppendBillAddRq();
			bill.VendorRef.ListID.SetValue(vendor.ListID.GetValue());
			IExpenseLineAdd line = bill.ExpenseLineAddList.Append();
			line.AccountRef.FullName.SetValue("Office Supplies");
			line.Amount.SetValue(12.5);
			IResponse billResponse = first.DoRequests(request).ResponseList.GetAt(0);
			Assert.Equal(0, billResponse.StatusCode);
			string txnID = ((IBillRet)billResponse.Detail).TxnID.GetValue();
			first.EndSession();
			first.CloseConnection();

			IQBSessionManager second = new QBSessionManagerClass();
			second.OpenConnection2(String.Empty, "Suite", ENConnectionType.ctLocalQBD);
			second.BeginSession(companyFile, ENOpenMode.omMultiUser);
			request = second.CreateMsgSetRequest("US", 2, 1);
			request.AppendVendorQueryRq();
			request.AppendVendorAddRq().Name.SetValue("CORNER STORE");
			IBillPaymentCheckAdd payment = request.AppendBillPaymentCheckAddRq();
			payment.PayeeEntityRef.FullName.SetValue("Corner Store");
			payment.BankAccountRef.FullName.SetValue("Checking");
			payment.APAccountRef.FullName.SetValue("Accounts Payable");
			IAppliedToTxnAdd applied = payment.AppliedToTxnAddList.Append();
			applied.TxnID.SetValue(txnID);
			applied.PaymentAmount.SetValue(12.5);
			// Responses come back in the order the requests were appended: the vendor query at 0,
			// the add at 1, the payment at 2.
			IMsgSetResponse responses = second.DoRequests(request);
			IVendorRetList vendors = (IVendorRetList)responses.ResponseList.GetAt(0).Detail;
			// The query returns the name as first added. The add that differs only in case is
			// expected to fail with status 3100, while the payment succeeds with 0.
			Assert.Equal("Corner Store", vendors.GetAt(0).Name.GetValue());
			Assert.Equal(3100, responses.ResponseList.GetAt(1).StatusCode);
			Assert.Equal(0, responses.ResponseList.GetAt(2).StatusCode);
			second.EndSession();
			second.CloseConnection();
			File.Delete(companyFile);
		}
	}
}
