/*
 * Names fixed numeric ids, sparse and not in sequence, ranging from 73 up to 650.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum PCFGenericForm
{
    /// <summary>
    /// Each value is a fixed id; changing one changes what that name refers to in every stored or
    /// compared value.
    /// </summary>
    PrincipalDocumentType = 73,
    AttestationPhysicianGroup = 146,
    AttestationPhysicianSignature = 147,
    AttestationPhysicianName = 148,
    AttestationPhysicianDate = 149,
    AttestationPhysicianLicenseNumber = 150,
    AttestationPhysicianSpecialty = 151,
    AttestationProviderSignature = 152,
    AttestationProviderName = 153,
    AttestationProviderDate = 154,
    AttestationProviderLicenseNumber = 155,
    PcfCompletionDate = 304,
    PcfApproved = 313,
    RequestedOf = 314,
    LwPcfStatus = 353,
    CPTcode = 388,
    PhysicianDegree = 457,
    PhysicianAddress = 458,
    PhysicianCity = 459,
    PhysicianState = 460,
    PhysicianZip = 461,
    PhysicianEmail = 462,
    PhysicianTaxId = 463,
    PhysicianPhone = 464,
    PhysicianFax = 487,
    /// <summary>
    /// The attestation physician address ids (596 to 599) sit far from the other attestation
    /// members (146 to 155), so the ids follow no grouping by name.
    /// </summary>
    AttestationPhysicianAddress = 596,
    AttestationPhysicianCity = 597,
    AttestationPhysicianState = 598,
    AttestationPhysicianZipcode = 599,
    DocumentType = 649,
    PhysicianTaxNatProvId = 650
}
