/*
 * One in-flight claim row in the standard carrier layout. It holds a record id, feed and FT
 * caseworker ids with their login accounts, and a long run of PRO_ fields kept as raw strings,
 * dates and amounts included. Validation needs only the claim id and the status code.
 * GetValidationString explains failures of those two, and GetGenericErrorMessage gives a fallback
 * line.
 */
using Jaldalia.Business.Utilities.Extensions;
using System.Text;

namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Standard
{
    public class InFlightClaim
    {
        /// <summary>
        /// A plain int; nothing here ties it to PRO_CLAIM_ID.
        /// </summary>
        public int RecordId { get; set; }
        /// <summary>
        /// Caseworker ids come in pairs, one from the feed and one FT, each with its login account.
        /// All four are nullable, so a claim can lack either side.
        /// </summary>
        public int? FeedCaseworkerId { get; set; }
        public int? FtCaseworkerId { get; set; }
        public int? FtCaseworkerLoginAccountId { get; set; }
        public int? FeedCaseworkerLoginAccountId { get; set; }
        public string PRO_SECTION { get; set; }
        public string PRO_CLAIM_ID { get; set; }
        public string PRO_STATCODE { get; set; }
        public string PRO_CLSTATUS { get; set; }
        public string PRO_COMPANY { get; set; }
        public string PRO_GRNAME { get; set; }
        public string PRO_CNTR_ID { get; set; }
        public string PRO_MEM_FIRST_NAME { get; set; }
        public string PRO_MEM_LAST_NAME { get; set; }
        public string PRO_ADDR1 { get; set; }
        public string PRO_ADDR2 { get; set; }
        public string PRO_ME_CITY { get; set; }
        public string PRO_ME_STATE { get; set; }
        public string PRO_ME_ZIP { get; set; }
        public string PRO_SSN1 { get; set; }
        public string PRO_ME_PHONE { get; set; }
        public string PRO_GENDER { get; set; }
        /// <summary>
        /// Dates like this one are unparsed strings; this class never converts them, so blank or
        /// malformed values pass IsValid untouched.
        /// </summary>
        public string PRO_START_DT { get; set; }
        public string PRO_DISAB_DT { get; set; }
        public string PRO_BIRTH_DT { get; set; }
        public string PRO_RECEV_DT { get; set; }
        public string PRO_CLOSE_DT { get; set; }
        /// <summary>
        /// Amounts are strings too, so no numeric range is enforced here.
        /// </summary>
        public string PRO_SAL_AMT { get; set; }
        /// <summary>
        /// The only non-PRO_ flag among these fields, and nothing in this class sets it.
        /// </summary>
        public bool ClaimExists { get; set; }
        public string PRO_THRU_DT { get; set; }
        public string PRO_RECOV_DT { get; set; }
        public string PRO_CLI_FG { get; set; }
        public string PRO_GROUP_ID { get; set; }
        public string PRO_LAST_SCH { get; set; }
        public string PRO_MEFILSTS { get; set; }
        public string PRO_MENBRALL { get; set; }
        public string PRO_RESNCODE { get; set; }
        public string PRO_CLASS { get; set; }
        public string PRO_USER_ID { get; set; }
        public string PRO_CAUSE_CD { get; set; }
        public string PRO_DIS_TY { get; set; }
        public string PRO_BASE_CL { get; set; }
        public string PRO_ADM_UNIT { get; set; }
        public string PRO_TAXUNIT { get; set; }
        public string PRO_SITE { get; set; }
        public string PRO_DIS_AGE { get; set; }
        public string PRO_WORK_LOC { get; set; }
        public string PRO_OCC_CD { get; set; }
        public string PRO_OCCRLTN { get; set; }
        public string PRO_ANYOCCFL { get; set; }
        public string PRO_DIAGNOS { get; set; }
        public string PRO_DIAG_R { get; set; }
        public string PRO_DIAG_RLN { get; set; }
        public string PRO_ASSGN_DT { get; set; }
        public string PRO_DECS_DT { get; set; }
        public string PRO_OCC_DT { get; set; }
        public string PRO_PAY_CD { get; set; }
        public string PRO_PDTO_DT { get; set; }
        public string PRO_RESERVE { get; set; }
        public string PRO_RSRVCODE { get; set; }
        public string PRO_RSRVRESN { get; set; }
        public string PRO_PLOSS_DT { get; set; }
        public string PRO_DISLSB { get; set; }
        public string PRO_LSBMEB { get; set; }
        public string PRO_CLPYMT { get; set; }
        public string PRO_CLPIISST { get; set; }
        public string PRO_CHILDDOB { get; set; }
        public string PRO_RTD_DT { get; set; }
        public string PRO_MRD_DT { get; set; }
        public string PRO_MIN_AMT { get; set; }
        public string PRO_RRTW_DT { get; set; }
        public string PRO_RTW_DT { get; set; }
        public string PRO_RTW_STTS { get; set; }
        public string PRO_ARW_DT { get; set; }
        public string PRO_DOD_DT { get; set; }
        public string PRO_DOR_DT { get; set; }
        public string PRO_HIRE_DT { get; set; }
        public string PRO_CLREASON { get; set; }
        public string PRO_OCC_FLG { get; set; }
        public string PRO_LAST_DT { get; set; }
        public string PRO_BILL_DIV { get; set; }
        public string PRO_OCC_RLTN { get; set; }
        public string PRO_USR_FLD { get; set; }
        public string PRO_ADJ_NB { get; set; }
        public string PRO_ALL_LIMT { get; set; }
        public string PRO_COLA_DT { get; set; }
        public string PRO_BCD_UNIT { get; set; }
        public string PRO_COUNTR { get; set; }
        public string PRO_ER_CNT { get; set; }
        public string PRO_STD_ER_CB { get; set; }
        public string PRO_LTD_ER_CB { get; set; }
        public string PRO_GRBENAMT { get; set; }
        public string PRO_LDW_DT { get; set; }
        public string PRO_CLMEMO { get; set; }
        public string PRO_OVPAYAMT { get; set; }
        public string PRO_PYMTDAY { get; set; }
        public string PRO_REPY_TOT { get; set; }
        public string PRO_RLTD_NO { get; set; }
        public string PRO_STOP_DT { get; set; }

        /// <summary>
        /// Only PRO_CLAIM_ID and PRO_STATCODE must pass HasContent. Every other field, names,
        /// address, SSN and dates included, may be empty and the row still counts as valid.
        /// </summary>
        public bool IsValid => PRO_CLAIM_ID.HasContent() && PRO_STATCODE.HasContent();

        /// <summary>
        /// Checks the same two fields as IsValid, in that order, with one line per failure. A row
        /// with claim id C9 and no status code gives "C9: Status Code does not have a value!" and a
        /// line break; a valid row gives only "C9: ".
        /// </summary>
        public string GetValidationString()
        {
            // A null PRO_CLAIM_ID leaves the builder empty, so a row missing both fields reads ":
            // ProClaimId does not have a value!" followed by the status-code line.
            StringBuilder sb = new(PRO_CLAIM_ID);
            sb.Append(": ");
            if (!PRO_CLAIM_ID.HasContent())
            {
                sb.AppendLine("ProClaimId does not have a value!");
            }
            if (!PRO_STATCODE.HasContent())
            {
                sb.AppendLine("Status Code does not have a value!");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uses Unknown only for a null claim id; an empty one leaves nothing after the colon and
        /// space.
        /// </summary>
        public string GetGenericErrorMessage() => "The following Claim Identifier did not get processed: " + (PRO_CLAIM_ID ?? "Unknown");
    }
}
