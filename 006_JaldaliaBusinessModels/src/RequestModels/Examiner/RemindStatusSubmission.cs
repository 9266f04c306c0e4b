namespace Jaldalia.Business.Models.RequestModels.Examiner
{
    /// <summary>
    /// Model for request of reminder status toggle
    /// </summary>
    public class RemindStatusSubmission
    {
        /// <summary>
        /// Reminder Value
        /// </summary>
        public int RemindStatus { get; set; }
        /// <summary>
        /// All the note ids that they have that have a reminder
        /// </summary>
        public IEnumerable<int?> ClaimantNoteIds { get; set; }
    }
}
