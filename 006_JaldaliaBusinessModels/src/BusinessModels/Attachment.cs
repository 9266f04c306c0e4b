/*
 * Holds one attachment record: its name and file path, the tracking and reference IDs it belongs
 * to, request and return dates, state flags and a document status value.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Jaldalia.Business.Global;
using Enumerators = Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class Attachment
    {
        #region "Data Properties"

        public string AttachmentName { get; set; }
        public int AttachmentId { get; set; }
        public int ReturnedAttachmentId { get; set; }

        [Required]
        public string Name { get => AttachmentName; set => AttachmentName = value; }
        [Required]
        public string FilePath { get; set; }
        public int LifeWaiverTaskDocumentTrackingId { get; set; }
        public int AttachmentTypeId { get; set; }
        public int ReferenceId { get; set; }
        public bool IsActive { get; set; }
        public bool Returned { get; set; }
        public bool Incomplete { get; set; }
        public bool? ElectronicallySent { get; set; }
        public DateTime? DateRequested { get; set; }
        public DateTime? DateReturned { get; set; }
        public bool IsArchived { get; set; }
        public Enumerators.DocumentStatusIds Status { get; set; }
        public int? DynamicFormId { get; set; }

        #endregion
    }
}
