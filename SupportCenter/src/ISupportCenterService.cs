/*
 * Declares the upload client that sends support reports. It has events for progress, completion,
 * errors and configuration results, the completed event of each service operation, and synchronous
 * and asynchronous forms of the service calls. SupportCenterServiceProxy implements it and makes
 * the calls in this order: Authenticate, BeginUpload, UploadFile for the first chunk of each file,
 * AppendFile for the remaining chunks, then EndUpload. Its SendReport, CancelAll and
 * TryAuthenticate wrap that sequence and report failures through OnError instead of throwing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SupportCenter.SupportCenterService;


namespace SupportCenter
{
    public delegate void ExceptionHandlerDelegate(System.Exception e);

    public interface ISupportCenterService
    {
        event SupportCenterServiceProxy.ProgressChangedDelegate OnProgressChanged;

        event SupportCenterServiceProxy.UploadCompleteDelegate OnComplete;

        event SupportCenterServiceProxy.ErrorDelegate OnError;

        event SupportCenterServiceProxy.QueryConfigCompleteDelegate QueryConfigComplete;

        /// <summary>
        /// In the proxy, true only means the upload has started; the final outcome arrives through
        /// OnComplete.
        /// </summary>
        bool SendReport(string email, string password, List<ReportFileInfo> fileList);

        void CancelAll();

        event AuthenticateCompletedEventHandler AuthenticateCompleted;

        event BeginUploadCompletedEventHandler BeginUploadCompleted;

        event EndUploadCompletedEventHandler EndUploadCompleted;

        event UploadFileCompletedEventHandler UploadFileCompleted;

        event AppendFileCompletedEventHandler AppendFileCompleted;

        ConfigInfo[] QueryConfigs();

        void QueryConfigsAsync();

        void QueryConfigsAsync(object userState);

        void Authenticate(string prodcutName, string productVersion, string email, string password);

        void AuthenticateAsync(string prodcutName, string productVersion, string email, string password);

        void AuthenticateAsync(string prodcutName, string productVersion, string email, string password,
            object userState);

        void BeginUpload();

        void BeginUploadAsync();

        void BeginUploadAsync(object userState);

        void EndUpload();

        void EndUploadAsync();

        void EndUploadAsync(object userState);

        /// <summary>
        /// Content travels as base64 text inside the XML message; the proxy passes the whole file's
        /// size here, not the chunk length.
        /// </summary>
        void UploadFile(string fileName, long size,
            [XmlElement(DataType = "base64Binary")] byte[] content);

        void UploadFileAsync(string fileName, long size, byte[] content);

        void UploadFileAsync(string fileName, long size, byte[] content, object userState);

        void AppendFile(string fileName, long offSet,
            [XmlElement(DataType = "base64Binary")] byte[] content);

        void AppendFileAsync(string fileName, long offSet, byte[] content);

        void AppendFileAsync(string fileName, long offSet, byte[] content, object userState);

        void CancelAsync(object userState);

        void TryAuthenticate(string email, string password);
    }
}
