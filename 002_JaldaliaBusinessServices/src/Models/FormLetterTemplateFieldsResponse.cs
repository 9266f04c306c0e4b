using System.Collections.Generic;
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// Fields available to a form letter, split into top-level tags and per-section layouts.
/// </summary>
public class FormLetterTemplateFieldsResponse
{
    public IReadOnlyCollection<IReplacementTag> RootFields { get; set; }
    public IReadOnlyList<IFormLetterLayout> Sections { get; set; }
}
