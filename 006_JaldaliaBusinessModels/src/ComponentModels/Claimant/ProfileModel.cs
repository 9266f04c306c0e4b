namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
    /// <summary>
    /// This will include the claimant's preferred method contact information.
    /// </summary>
    public class ProfileModel
    {
        ///<summary>Claimant prefers the service to text them</summary>
        public bool Text { get; set; }

        ///<summary>Claimant prefers the service to email them</summary>
        public bool Email { get; set; }

        ///<summary>Claimant prefers the service to mail them. A physical address will be required</summary>
        public bool Mail { get; set; } = true;
    }

}
