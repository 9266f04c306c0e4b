/*
 * Groups the SMS, email, print, fax and Kofax delivery channels behind one interface.
 */
using Jaldalia.Business.Services.DeliveryServices;

namespace Jaldalia.Business.Services.Interfaces
{
    public interface IDeliveryService
    {
        /// <summary>
        /// SmsService implements this contract.
        /// </summary>
        ISmsService Sms { get; }
        IEmailService Email { get; }
        IPrintService Print { get; }
        IFaxService Fax { get; }
        IKofaxService Kofax { get; }
    }
}
