/*
 * Carries a dynamic form's answers for one claimant as string key/value pairs in FormValues, along
 * with optional primary and secondary Icd9 and Icd10 ids and an optional file. FormValues starts
 * null. Source defaults to FormSource.System, but a caller can still set it to null.
 */
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.PostModels
{
    public class FormSubmission
    {
        public int DynamicFormId { get; set; }
        public int ClaimantId { get; set; }
        public int CaseworkerId { get; set; }
        public int? Icd9PrimaryId { get; set; }
        public int? Icd9SecondaryId { get; set; }
        public int? Icd10PrimaryId { get; set; }
        public int? Icd10SecondaryId { get; set; }
        public string? FileName { get; set; }
        public string? AttachmentName { get; set; }
        public Dictionary<string, string> FormValues { get; set; }
        public FormSource? Source { get; set; } = FormSource.System;
    }
}
