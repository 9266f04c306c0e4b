/*
 * Stampable document ids run 1 to 11, 15 to 18, 20 to 30 and then 202; 12 to 14 and 19 name
 * nothing, and the attribute only silences a naming analyzer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum StampableDocuments
{
    IRS_Form_4506T = 1,
    Amalgamated_EIS = 2,
    DD9202 = 3,
    DD9203 = 4,
    DD9204 = 5,
    DD9205 = 6,
    DD9205A = 7,
    DD9205B = 8,
    DD9201 = 9,
    DD9205A1 = 10,
    HIPAA = 11,
    RalroriaTDS = 15,
    RalroriaHIPAA = 16,
    RalroriaTEE = 17,
    RalroriaEFT = 18,
    NationalBenefitTDS = 20,
    NationalBenefitTEE = 21,
    AlbevioHIPAA = 22,
    AlbevioRecertClaimantStatement = 23,
    AlbevioTEE = 24,
    AlbevioMHRBase = 25,
    AlbevioMHRContestable = 26,
    AlbevioClaimantsStatement = 27,
    CADisclosure = 28,
    NMDisclosure = 29,
    ILDisclosure = 30,
    /// <summary>
    /// The last member jumps to 202, so the ids are not a contiguous range to loop over.
    /// </summary>
    RenvetroAPS = 202
}
