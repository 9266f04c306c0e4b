/*
 * Two source ids at 1 and 2; the default value 0 matches neither member.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum JdDefinedSource
{
    ONET = 1,
    DOT = 2
}
