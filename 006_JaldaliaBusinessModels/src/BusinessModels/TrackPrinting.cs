/*
 * Logs a print job by document and printer name, with time, page count, agency and the printing
 * login account; every id, time and count is nullable.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels
{
    public class TrackPrinting
    {
        public int? TrackPrintingId { get; set; }
        public int? InsuranceAgencyId { get; set; }
        public string DocumentName { get; set; }
        public string PrinterName { get; set; }
        public DateTime? PrintedDateTime { get; set; }
        public int? PageCount { get; set; }
        public int? PrintedByLoginAccountId { get; set; }
    }
}
