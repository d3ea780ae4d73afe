/*
 * Exposes the list of file paths chosen for sending.
 */
using System.Collections.Generic;


namespace SupportCenter
{
    public interface IUserFileList
    {
        List<string> FilesToSend { get; }
    }
}
