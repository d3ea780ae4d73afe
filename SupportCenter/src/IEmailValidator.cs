/*
 * Declares a yes-or-no check of a single email address string.
 */
using System.Net.Mail;


namespace SupportCenter
{
    internal interface IEmailValidator
    {
        bool ValidateEmail(string emailAddress);
    }
}
