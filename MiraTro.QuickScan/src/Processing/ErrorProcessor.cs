/*
 * Handles items that a pipeline marked with HasError. Execute logs the error, raises OnError with
 * the error kind and the queue item, removes the item's images from persistent storage and sets
 * NotificationHandled. LogError is public and static so the processing chain can also log errors
 * that escaped before this processor ran. NotificationHandled keeps an item from being logged
 * twice. Each known ImageProcessingError gets its own log message.
 */
using System;
using MiraTro.Components.Logging;

namespace MiraTro.QuickScan.Processing
{
    internal class ErrorProcessor : IProcessor
    {
        private readonly inErrorLogger _logger;
        public event ImageProcessingErrorDelegate OnError;

        public ErrorProcessor(inErrorLogger logger)
        {
            _logger = logger;
        }

        public void Execute(IProcessingItem item)
        {
            if (!item.HasError)
                return;

            // Failures from logging or from the OnError subscriber are swallowed, so the image
            // removal and the NotificationHandled flag below still happen.
            try
            {
                LogError(item, _logger);
                OnError(item.ProcessingError, item.QuickScanItem); 
            }
            catch (Exception){}

            item.QuickScanItem.RemoveImagesFromPersistentStorage();
            item.NotificationHandled = true;
        }

        public static void LogError(IProcessingItem item, inErrorLogger logger)
        {
            if (!item.HasError) return;
            if (item.NotificationHandled)
                return;

            //if we dont have an exception, make one up
            if (item.CaughtException == null)
            {
                // The logger is always handed an exception. When none was recorded, one is built
                // whose message is the error kind's name, for example "OutOfMemory".
                item.CaughtException = new Exception(item.ProcessingError.ToString());
            }
            switch(item.ProcessingError)
            {
                case ImageProcessingError.Aborted:
                    logger.logError("ErrorProcessor",
                                    "LogError",
                                    item.CaughtException,
                                    "QuickScan Was Forced To Quit By The User",
                                    true);
                    break;
                case ImageProcessingError.OutOfMemory:
                    logger.logError("ErrorProcessor",
                                    "LogError",
                                    item.CaughtException,
                                    "Out of Memory Error while processing item",
                                    true);
                    break;
                case ImageProcessingError.FileInUse:
                    logger.logError("ErrorProcessor",
                                    "LogError",
                                    item.CaughtException,
                                    "File In Use Error while processing item",
                                    true);
                    break;
                case ImageProcessingError.Unexpected:
                    logger.logError("ErrorProcessor",
                                    "LogError",
                                    item.CaughtException,
                                    "Error while processing item",
                                    true);
                    break;
                default:
                    // Any error kind without a case here throws NotImplementedException to the
                    // caller.
                    throw new NotImplementedException(item.ProcessingError.ToString());
            }
        }
    }
}
