namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    /// <summary>
    /// Dalbetix payment data held in public fields.
    /// </summary>
    public class PaymentDetails
    {
        public int Id;
        public string RecordType;
        public DateTime TbdDate;
        public string State;
        public string Status;
        public DateTime? OtherDate;
        public string Name;
        public int? OtherId;
    }
}
