/*
 * Contracts for a person's first name, middle initial and last name, plus an import variant
 * holding a raw full name and a Parse method taking a format.
 */
using Jaldalia.Business.Utilities;

namespace Jaldalia.Business.Models.BusinessModels;

public interface IFullPersonName
{
    string? FirstName { get; set; }
    string? MiddleInitial { get; set; }
    string? LastName { get; set; }
}

public interface IFullPersonNameImport : IFullPersonName
{
    string? FullPersonNameImport { get; set; }
    bool Parse(string format);
}
