/*
 * Writes a PDF whose two pages are one shared 2-by-1 point page with its left half red, converts
 * it into a nested folder not yet created, and checks the second path and page one's red-white
 * edge.
 */
#:package xunit.v3@4.0.3
#:project ../src
using System.Drawing;
using Xunit;

public class ConverterTests
{
    [Fact]
    public void PdfToPngStretchesEachPage()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var pdf = dir + "/a.pdf";
        File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj<</Pages 2 0 R>>endobj 2 0 obj<</Kids[3 0 R 3 0 R]/Count 2>>endobj " +
            "3 0 obj<</MediaBox[0 0 2 1]/Contents 5 0 R>>endobj " +
            "5 0 obj<</Length 20>>stream\n1 0 0 rg 0 0 1 1 re f\nendstream endobj trailer<</Root 1 0 R>>");
        var target = dir + "/a/b";

        var paths = new PDFExporter.Converter().PdfToPng(pdf, target);

        Assert.Equal(target + "/1.png", paths[1]);
        var png = new Bitmap(paths[0]);
        // Red at x 959 and white at 960 put the half-page edge at 960, so each page is rendered
        // 1920 pixels wide.
        Assert.Equal(Color.Red.ToArgb(), png.GetPixel(959, 1079).ToArgb());
        Assert.Equal(Color.White.ToArgb(), png.GetPixel(960, 1079).ToArgb());
    }
}
