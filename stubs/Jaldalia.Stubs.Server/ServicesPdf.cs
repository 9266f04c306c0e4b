// Stands in for the Templating service's PDF engine: letters, converted files and stamped carrier documents laid out with PDFsharp.
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Snippets.Font;

namespace Jaldalia.Stubs.Server;

public static class ServicesPdf
{
    private const double Margin = 72;
    private static readonly XFont Heading, Body, Small;

    static ServicesPdf()
    {
        // The fonts PDFsharp ships, so no system font is needed; WinAnsi keeps the text readable in the file.
        GlobalFontSettings.FontResolver ??= new FailsafeFontResolver();
        GlobalFontSettings.DefaultFontEncoding = PdfFontEncoding.WinAnsi;
        Heading = new XFont("Arial", 15, XFontStyleEx.Bold);
        Body = new XFont("Arial", 11);
        Small = new XFont("Arial", 7);
    }

    /// <summary>Pages of text: the title, then each paragraph wrapped to the page width; a preview is marked PREVIEW on every page.</summary>
    public static byte[] Text(string title, IEnumerable<string> paragraphs, bool preview = false)
    {
        var document = NewDocument(title);
        using (var writer = new PageWriter(document, preview))
        {
            writer.Write(title, Heading);
            writer.Skip();
            foreach (var paragraph in paragraphs)
            {
                foreach (var line in paragraph.Replace("\r", "").Split('\n')) writer.Write(line, Body);
                writer.Skip();
            }
        }
        return Save(document);
    }

    /// <summary>A page for each image, scaled to fit inside the margins; null without images or when one is no image PDFsharp reads.</summary>
    public static byte[]? Image(string title, params byte[][] contents)
    {
        try
        {
            var document = NewDocument(title);
            foreach (var content in contents)
            {
                var page = document.AddPage();
                using var image = XImage.FromStream(new MemoryStream(content));
                using var g = XGraphics.FromPdfPage(page);
                double width = page.Width.Point - 2 * Margin, height = page.Height.Point - 2 * Margin;
                var scale = Math.Min(1, Math.Min(width / image.PointWidth, height / image.PointHeight));
                g.DrawImage(image, Margin, Margin, image.PointWidth * scale, image.PointHeight * scale);
            }
            return Save(document);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>The number of pages, or null when the bytes are not a PDF.</summary>
    public static int? Pages(byte[] content)
    {
        if (content.Length < 5 || content[0] != '%' || content[1] != 'P' || content[2] != 'D' || content[3] != 'F') return null;
        try
        {
            return PdfReader.Open(new MemoryStream(content), PdfDocumentOpenMode.Import).PageCount;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes the values on the carrier document: on the given PDF (its pages kept), or else on a blank
    /// form drawn from the document's fields. A grid of 50-point lines helps place new fields.
    /// </summary>
    public static byte[] Stamp(CarrierDocument form, byte[]? basePdf, IEnumerable<(DocumentField Field, DocumentCriteria? Criteria, string Value)> values, bool drawGrid)
    {
        var document = basePdf is null ? NewDocument(form.Name) : PdfReader.Open(new MemoryStream(basePdf), PdfDocumentOpenMode.Modify);
        var pageCount = Math.Max(document.PageCount, form.Fields.Select(f => f.Page).DefaultIfEmpty(1).Max());
        if (basePdf is not null && pageCount > document.PageCount)
            throw new InvalidDataException($"The document has {document.PageCount} page(s) but its fields use {pageCount}.");
        while (document.PageCount < pageCount) document.AddPage();

        var list = values.ToList();
        for (var number = 1; number <= document.PageCount; number++)
        {
            var page = document.Pages[number - 1];
            using var g = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append);
            if (drawGrid) Grid(g, page);
            if (basePdf is null)
            {
                if (number == 1) g.DrawString(form.Name, Heading, XBrushes.Black, Margin, Margin);
                foreach (var field in form.Fields.Where(f => f.Page == number))
                {
                    g.DrawString(field.Label, Small, XBrushes.Gray, field.X, field.Y - 12);
                    if (field.Criteria.Count == 0) g.DrawLine(XPens.Gray, field.X, field.Y + 3, field.X + 200, field.Y + 3);
                    foreach (var c in field.Criteria) g.DrawString($"[   ] {c.Label}", Body, XBrushes.Black, c.X - 4, c.Y);
                }
            }
            foreach (var (field, criteria, value) in list.Where(v => v.Field.Page == number))
            {
                if (criteria is null) g.DrawString(value, Body, XBrushes.DarkBlue, field.X, field.Y);
                else g.DrawString("X", Body, XBrushes.DarkBlue, criteria.X, criteria.Y);
            }
        }
        return Save(document);
    }

    /// <summary>The text of an HTML document: block ends become line breaks, tags go, entities are decoded.</summary>
    public static (string Title, string Text) HtmlToText(string html)
    {
        var title = Regex.Match(html, @"<(title|h1)[^>]*>(.*?)</\1>", RegexOptions.Singleline | RegexOptions.IgnoreCase) is { Success: true } m
            ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", "")).Trim()
            : "";
        var text = Regex.Replace(html, @"<(script|style|title|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"\s*\n\s*", " ");
        text = Regex.Replace(text, @"<br\s*/?>|</(p|div|h[1-6]|li|tr|table|ul|ol)>", "\n", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"<li[^>]*>", "\u2022 ", RegexOptions.IgnoreCase);
        text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", ""));
        text = Regex.Replace(text, @"[ \t]+\n", "\n");
        return (title, Regex.Replace(text, @"\n{3,}", "\n\n").Trim());
    }

    private static PdfDocument NewDocument(string title)
    {
        var document = new PdfDocument();
        document.Info.Title = title;
        document.Info.Creator = "Jaldalia stand-in Templating service";
        return document;
    }

    private static byte[] Save(PdfDocument document)
    {
        document.Options.CompressContentStreams = false;
        using var buffer = new MemoryStream();
        document.Save(buffer);
        return buffer.ToArray();
    }

    private static void Grid(XGraphics g, PdfPage page)
    {
        var pen = new XPen(XColors.LightGray, 0.5);
        for (double x = 0; x < page.Width.Point; x += 50)
        {
            g.DrawLine(pen, x, 0, x, page.Height.Point);
            g.DrawString($"{x}", Small, XBrushes.Gray, x + 1, 8);
        }
        for (double y = 0; y < page.Height.Point; y += 50)
        {
            g.DrawLine(pen, 0, y, page.Width.Point, y);
            g.DrawString($"{y}", Small, XBrushes.Gray, 1, y - 1);
        }
    }

    /// <summary>Writes lines down the pages, wrapping at the right margin and starting a new page at the bottom one.</summary>
    private sealed class PageWriter(PdfDocument document, bool preview) : IDisposable
    {
        private PdfPage? _page;
        private XGraphics? _g;
        private double _y;

        public void Write(string line, XFont font)
        {
            var height = font.GetHeight() * 1.2;
            var words = line.Split(' ');
            var current = "";
            foreach (var word in words)
            {
                var candidate = current.Length == 0 ? word : current + " " + word;
                if (current.Length > 0 && Measure(candidate, font) > Width)
                {
                    Emit(current, font, height);
                    current = word;
                }
                else current = candidate;
            }
            Emit(current, font, height);
        }

        public void Skip() => _y += Body.GetHeight() * 0.6;

        public void Dispose() => _g?.Dispose();

        private double Width => (_page?.Width.Point ?? 612) - 2 * Margin;

        private double Measure(string text, XFont font)
        {
            EnsurePage();
            return _g!.MeasureString(text, font).Width;
        }

        private void Emit(string text, XFont font, double height)
        {
            EnsurePage();
            if (_y + height > _page!.Height.Point - Margin)
            {
                _g!.Dispose();
                _page = null;
                EnsurePage();
            }
            _g!.DrawString(text, font, XBrushes.Black, Margin, _y + font.GetHeight());
            _y += height;
        }

        private void EnsurePage()
        {
            if (_page is not null) return;
            _page = document.AddPage();
            _g = XGraphics.FromPdfPage(_page);
            _y = Margin;
            if (!preview) return;
            var state = _g.Save();
            _g.TranslateTransform(_page.Width.Point / 2, _page.Height.Point / 2);
            _g.RotateTransform(-45);
            var mark = new XFont("Arial", 72, XFontStyleEx.Bold);
            var size = _g.MeasureString("PREVIEW", mark);
            _g.DrawString("PREVIEW", mark, new XSolidBrush(XColor.FromArgb(40, 200, 0, 0)), -size.Width / 2, size.Height / 4);
            _g.Restore(state);
        }
    }
}
