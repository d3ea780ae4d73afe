using System;
using System.Collections.Generic;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Item
{
    /// <summary>
    /// This is the default input item for the scanner. Another option is to build a custom scanning item to hold
    /// other processing information.
    /// </summary>
    public class InputItem
    {
        /// <summary>
        /// The unique identifier for the scanned item
        /// </summary>
        public Guid Id { get; private set; }
        /// <summary>
        /// A place where the images lived once, now only preserved for disk based images
        /// </summary>
        public IList<string> ImageFiles { get; private set; }
        /// <summary>
        /// Mostly for debugging purposes
        /// </summary>
        public DateTime DateTimeCreated { get; private set; }

        /// <summary>
        /// Creates a default InputItem based on the input image files
        /// </summary>
        /// <param name="imageFiles"></param>
        public InputItem(IList<string> imageFiles)
            : this(Guid.NewGuid(), imageFiles, DateTime.Now)
        {
        }

        /// <summary>
        /// Creates a default InputItem based on the input image files and a supplied guid and date
        /// </summary>
        /// <param name="imageFiles"></param>
        /// <param name="dateTimeCreated"></param>
        /// <param name="id"></param>
        public InputItem(Guid id, IList<string> imageFiles, DateTime dateTimeCreated)
        {
            // This constructor lets a caller keep an existing id and creation time.
            Id = id;
            // The list is stored as given, not copied, so the builder adds page paths to it after
            // construction.
            ImageFiles = imageFiles;
            DateTimeCreated = dateTimeCreated;
        }
    }
}
