// Stands in for the portal back-end's document files: a plain stand-in writing a valid one-page PDF of a few lines of text.
using System.Text;

namespace Jaldalia.Stubs.Server;

public static class PlainPdf
{
    /// <summary>A Letter-size page with the lines in Helvetica, the first one larger; non-ASCII characters become '?'.</summary>
    public static byte[] Write(params string[] lines)
    {
        var text = new StringBuilder("BT /F1 16 Tf 20 TL 72 720 Td");
        for (var i = 0; i < lines.Length; i++)
            text.Append(i == 0 ? "" : i == 1 ? " /F1 11 Tf T*" : " T*").Append(" (").Append(Escape(lines[i])).Append(") Tj");
        var content = text.Append(" ET").ToString();

        string[] objects =
        [
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
        ];
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length); // ASCII only, so characters are bytes
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = pdf.Length;
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (var o in offsets) pdf.Append($"{o:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }

    private static string Escape(string s) => new(s.SelectMany(c => c switch
    {
        '(' or ')' or '\\' => new[] { '\\', c },
        < ' ' or > '~' => ['?'],
        _ => [c],
    }).ToArray());
}
