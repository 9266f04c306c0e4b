/*
 * Backs an add-contact window. AddNewContact swaps in an empty Contact and opens the window.
 * SaveContact inserts the contact through ClaimSetPersonService and reports success or failure as
 * a notification. Only a successful insert closes the window and then raises OnChange followed by
 * OnSaveComplete.
 */
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Models.BusinessModels.ExaminerModels;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class ManageContactViewModel(IFtNotification ftNotification,
        ClaimSetPersonService claimSetPersonService) : IViewModel
    {
        public Contact Contact { get; set; } = new Contact();

        public string[] RelationshipOptions =
        [
            "Agency", "Assisted Living/Nursing Home", "Attorney", "Aunt", "Brother-in-law",
            "Business Associate", "Charity", "Corporation/Organization", "Cousin", "Daughter",
            "Estate", "Ex-spouse", "Father", "Father-in-law", "Fiance", "Friend", "Funeral Home",
            "Grandchild", "Mother", "Nephew", "Niece", "Other", "Power of Attorney", "Sibling",
            "Son", "Spouse", "Trust", "Uncle"
        ];

        public Action OnChange { get; set; }
        public Action OnSaveComplete { get; set; }
        public bool IsLoaded => true;
        public bool IsLoading => false;
        public bool EditWindowVisible { get; set; }

        public void AddNewContact()
        {
            // A fresh object discards any values left from a previous edit.
            Contact = new Contact();
            EditWindowVisible = true;
            OnChange?.Invoke();
        }

        /// <summary>
        /// A null claimSetId skips the service call and is reported as a failed save.
        /// </summary>
        public async Task SaveContact(int? claimSetId)
        {
            var wasInserted = false;
            
            if (claimSetId.HasValue)
            {
                wasInserted = await claimSetPersonService.InsertContact(Contact, claimSetId.Value);
            }
            
            if (wasInserted)
            {
                ftNotification.Show("Contact Saved", "success");
                EditWindowVisible = false;
                OnChange?.Invoke();
                OnSaveComplete?.Invoke();
            }
            else
            {
                // On failure the window stays open and Contact keeps its values, so the user can
                // correct them and retry.
                ftNotification.Show("Failed to Save Contact", "error");
            }
        }
    }
}
