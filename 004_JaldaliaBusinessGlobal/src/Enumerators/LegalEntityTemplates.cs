namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// A single template member at 1; the default value 0 names nothing.
/// </summary>
public enum LegalEntityTemplates
{
    IXNEZO = 1
}
