/*
 * Builds a string from up to thirteen text slots, C0 to C12. When Format is set, the slots are
 * passed as arguments 0 to 12 to a composite Format string; when it is null, they are joined end
 * to end. The overload taking a Decrypt delegate first reads EncryptedContent as a '|'-separated
 * list of slot names. It replaces each named slot with the delegate's result before formatting.
 * Those replacements are written back into the properties, so afterwards the object holds the
 * decrypted text.
 */
using System;
using System.Text.Json;

namespace Jaldalia.Business.Models
{
    public class DynamicStringFormatter
    {
        public delegate string Decrypt(string toDecrypt);
        
        public string? Format { get; set; }

        public string? EncryptedContent { get; set; }

        public string? C0 { get; set; }

        public string? C1 { get; set; }

        public string? C2 { get; set; }

        public string? C3 { get; set; }

        public string? C4 { get; set; }

        public string? C5 { get; set; }

        public string? C6 { get; set; }

        public string? C7 { get; set; }

        public string? C8 { get; set; }

        public string? C9 { get; set; }

        public string? C10 { get; set; }

        public string? C11 { get; set; }

        public string? C12 { get; set; }

        /// <summary>
        /// With Format "{0}-{2}", C0 "A" and C2 "B", the result is "A-B". Without Format, null
        /// slots add nothing, so "A", null, "B" gives "AB". A placeholder above {12} throws
        /// FormatException.
        /// </summary>
        public override string ToString() => Format is not null ? string.Format(Format, GetContent()) : string.Join(string.Empty, GetContent());

        public string ToString(Decrypt decrypt) => Format is not null ? string.Format(Format, GetContent(decrypt)) : string.Join(string.Empty, GetContent(decrypt));

        private object[] GetContent() => new object[]
        {
            C0!,
            C1!,
            C2!,
            C3!,
            C4!,
            C5!,
            C6!,
            C7!,
            C8!,
            C9!,
            C10!,
            C11!,
            C12!
        };

        /// <summary>
        /// A leading, trailing or doubled '|' yields empty pieces, which are dropped. A null
        /// EncryptedContent decrypts nothing. A name listed twice is decrypted twice, and calling
        /// ToString(decrypt) again decrypts the already replaced values once more.
        /// </summary>
        private object[] GetContent(Decrypt decrypt)
        {
            string[] properties = EncryptedContent?.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();

            foreach (string property in properties)
            {
                SetPropertyValue(property, decrypt);
            }
            
            return new object[]
            {
                C0!,
                C1!,
                C2!,
                C3!,
                C4!,
                C5!,
                C6!,
                C7!,
                C8!,
                C9!,
                C10!,
                C11!,
                C12!
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Names other than C0 to C12, such as "c1" or "C13",
        /// leave every slot unchanged.
        /// </summary>
        private void SetPropertyValue(string propertyName, Decrypt decrypt)
        {
            switch (propertyName)
            {
                case "C0": C0 = decrypt(C0!); break;
                case "C1": C1 = decrypt(C1!); break;
                case "C2": C2 = decrypt(C2!); break;
                case "C3": C3 = decrypt(C3!); break;
                case "C4": C4 = decrypt(C4!); break;
                case "C5": C5 = decrypt(C5!); break;
                case "C6": C6 = decrypt(C6!); break;
                case "C7": C7 = decrypt(C7!); break;
                case "C8": C8 = decrypt(C8!); break;
                case "C9": C9 = decrypt(C9!); break;
                case "C10": C10 = decrypt(C10!); break;
                case "C11": C11 = decrypt(C11!); break;
                case "C12": C12 = decrypt(C12!); break;
            }
        }
    }
}
