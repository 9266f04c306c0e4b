/*
 * The constructor copies LetterCode from the given base model and stores the login next to a
 * one-time pass code. JsonIgnore keeps Login out of System.Text.Json input and output.
 */
using System.Text.Json.Serialization;


namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class AccountVerifyEmailRequest : AccountActivationBase
    {

        public AccountVerifyEmailRequest(IAccountActivationBase baseModel, string login)
        {
            LetterCode = baseModel.LetterCode;
            Login = login;
        }
        
        public string OneTimePassCode { get; set; }
        [JsonIgnore]
        public string Login { get; set; }
    }
}
