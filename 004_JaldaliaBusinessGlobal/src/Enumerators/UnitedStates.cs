/*
 * Lists the 50 US states as SmartEnum objects. Each is named by its two-letter postal code and
 * numbered 1 to 50 in alphabetical order of the full state name, which is why AK (2) follows AL
 * (1) and IA (15) follows IN (14). No district or territory is included, so a lookup for a code
 * such as DC finds no member.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators {
    /// <summary>
    /// Each state is a single shared instance with a Name and a Value. UnitedStates.FromValue(43)
    /// returns TX, and FromName("FL") returns FL, whose Value is 9.
    /// </summary>
    public sealed class UnitedStates : SmartEnum<UnitedStates> {
        public static readonly UnitedStates AL = new("AL", 1);
        public static readonly UnitedStates AK = new("AK", 2);
        public static readonly UnitedStates AZ = new("AZ", 3);
        public static readonly UnitedStates AR = new("AR", 4);
        public static readonly UnitedStates CA = new("CA", 5);
        public static readonly UnitedStates CO = new("CO", 6);
        public static readonly UnitedStates CT = new("CT", 7);
        public static readonly UnitedStates DE = new("DE", 8);
        public static readonly UnitedStates FL = new("FL", 9);
        public static readonly UnitedStates GA = new("GA", 10);
        public static readonly UnitedStates HI = new("HI", 11);
        public static readonly UnitedStates ID = new("ID", 12);
        public static readonly UnitedStates IL = new("IL", 13);
        /// <summary>
        /// IN, and OR further down, are legal field names because C# keywords are lowercase.
        /// </summary>
        public static readonly UnitedStates IN = new("IN", 14);
        public static readonly UnitedStates IA = new("IA", 15);
        public static readonly UnitedStates KS = new("KS", 16);
        public static readonly UnitedStates KY = new("KY", 17);
        public static readonly UnitedStates LA = new("LA", 18);
        public static readonly UnitedStates ME = new("ME", 19);
        public static readonly UnitedStates MD = new("MD", 20);
        public static readonly UnitedStates MA = new("MA", 21);
        public static readonly UnitedStates MI = new("MI", 22);
        public static readonly UnitedStates MN = new("MN", 23);
        public static readonly UnitedStates MS = new("MS", 24);
        public static readonly UnitedStates MO = new("MO", 25);
        public static readonly UnitedStates MT = new("MT", 26);
        public static readonly UnitedStates NE = new("NE", 27);
        public static readonly UnitedStates NV = new("NV", 28);
        public static readonly UnitedStates NH = new("NH", 29);
        public static readonly UnitedStates NJ = new("NJ", 30);
        public static readonly UnitedStates NM = new("NM", 31);
        public static readonly UnitedStates NY = new("NY", 32);
        public static readonly UnitedStates NC = new("NC", 33);
        public static readonly UnitedStates ND = new("ND", 34);
        public static readonly UnitedStates OH = new("OH", 35);
        public static readonly UnitedStates OK = new("OK", 36);
        public static readonly UnitedStates OR = new("OR", 37);
        public static readonly UnitedStates PA = new("PA", 38);
        public static readonly UnitedStates RI = new("RI", 39);
        public static readonly UnitedStates SC = new("SC", 40);
        public static readonly UnitedStates SD = new("SD", 41);
        public static readonly UnitedStates TN = new("TN", 42);
        public static readonly UnitedStates TX = new("TX", 43);
        public static readonly UnitedStates UT = new("UT", 44);
        public static readonly UnitedStates VT = new("VT", 45);
        public static readonly UnitedStates VA = new("VA", 46);
        public static readonly UnitedStates WA = new("WA", 47);
        public static readonly UnitedStates WV = new("WV", 48);
        public static readonly UnitedStates WI = new("WI", 49);
        public static readonly UnitedStates WY = new("WY", 50);

        /// <summary>
        /// Only passes the code and number to the SmartEnum base.
        /// </summary>
        public UnitedStates(string name, int value) : base(name, value) {
        }
    }
}
