/*
 * Declares the support form that the upload logic talks to. It covers input values such as the
 * email address, the upload code and which kinds of data to send, the progress display, extra
 * files chosen by the user, and methods that show errors and status text.
 */
using System.Collections.Generic;


namespace SupportCenter
{
    public delegate void ActionDelegate(); 

    public interface ISupportCenterView
    {
        string EmailAddress { get; set; }

        string UploadCode { get; set; }

        bool ShouldSendLogs { get; set; }

        bool ShouldSendImages { get; set; }

        bool ShouldSendDatabase { get; set; }

        void ShowNoConnectionError();

        string SummaryText { get; set; }

        string ExtraInformationText { get; set; }

        int ProgressValue { get; set; }

        bool ProgressVisible { get; set; }

        List<string> OtherFilesToSend { get; }

        /// <summary>
        /// UploadIsActive and CanUpload have setters only and switch the form's state.
        /// </summary>
        bool UploadIsActive { set; }

        bool CanUpload { set; }

        string UploadFileTypes { get; set; }

        string CalneRioUrl { get; set; }

        string KnowledgeBaseUrl { get; set; }

        bool CancellationPending { get; }

        void ReportProgress(int i, string statusText);

        void ClearOtherFilesToSend();

        void DisplayNeatWorksRunningMessage();

        void DisableUpload();

        void ShowServiceError(string message);

        void ShowStatusText(string message);

        void ShowInvalidUploadCodeError();
    }
}
