/*
 * Contract for a type that returns a class string from GetClass.
 */
namespace Jaldalia.Business.Models;

public interface IDynamicClass
{
    string GetClass();
}
