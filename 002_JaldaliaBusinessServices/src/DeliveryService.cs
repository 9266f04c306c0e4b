/*
 * Groups five delivery channels behind one object; each is built with the same configuration when
 * the facade is constructed and stays behind a get-only property for its lifetime.
 */
using Jaldalia.Business.Services.DeliveryServices;
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services
{
    public class DeliveryService : IDeliveryService
    {
        /// <summary>
        /// An exception from any channel constructor aborts the whole facade.
        /// </summary>
        public DeliveryService(IJaldaliaServiceConfiguration configuration)
        {
            Sms = new SmsService(configuration);
            Email = new EmailService(configuration);
            Print = new PrintService(configuration);
            Fax = new FaxService(configuration);
            Kofax = new KofaxService(configuration);
        }
        public ISmsService Sms { get; }
        public IEmailService Email { get; }
        public IPrintService Print { get; }
        public IFaxService Fax { get; }
        public IKofaxService Kofax { get; }
    }
}
