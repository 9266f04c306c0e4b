/*
 * One control type, Button at 1; the default value 0 is unnamed.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum ServiceControlTypeIds
{
    Button = 1
}
