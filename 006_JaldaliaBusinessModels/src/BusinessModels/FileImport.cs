/*
 * Describes one imported file: batch ID, names, size, task status ID, timestamps and an open
 * content stream. The form constructor fills only the batch ID, full name, extension, length,
 * timestamps and status from posted string fields. Name, NewFileName and FileContent must be set
 * separately.
 */
using System;
using System.Collections.Specialized;
using System.IO;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class FileImport
    {
        #region Public Properties

        public long BatchId { get; set; }
        public string Name { get; set; }
        public string NewFileName { get; set; }
        public string FullName { get; set; }
        public string Extension { get; set; }
        public long Length { get; set; }
        public int LifeWaiverTaskStatusId { get; set; }
        public Stream FileContent { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastWriteTime { get; set; }
        public DateTime LastAccessTime { get; set; }

        #endregion Public Properties

        #region Constructors

        public FileImport() { }

        /// <summary>
        /// When a key is missing or its text does not parse, TryParse leaves the value at its
        /// type's default instead of throwing. A BatchId of "abc" becomes 0, and an empty
        /// CreationTime becomes DateTime.MinValue. Dates parse with the current culture, and a null
        /// form throws.
        /// </summary>
        public FileImport(NameValueCollection form)
        {
            long.TryParse(form["BatchId"], out long newBatchId);
            long.TryParse(form["Length"], out long newLength);
            int.TryParse(form["LifeWaiverTaskStatusId"], out int newLifeWaiverTaskStatusId);

            DateTime.TryParse(form["CreationTime"], out DateTime newCreationTime);
            DateTime.TryParse(form["LastWriteTime"], out DateTime newLastWriteTime);
            DateTime.TryParse(form["LastAccessTime"], out DateTime newLastAccessTime);

            BatchId = newBatchId;
            FullName = form["FullName"];
            Extension = form["Extension"];
            Length = newLength;
            CreationTime = newCreationTime;
            LastWriteTime = newLastWriteTime;
            LastAccessTime = newLastAccessTime;
            LifeWaiverTaskStatusId = newLifeWaiverTaskStatusId;
        }

        #endregion Constructors
    }

}
