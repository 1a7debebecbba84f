// Stand-in for PDFiumSharp on PDFium's C API.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using PDFiumSharp.Enums;

namespace PDFiumSharp;

public class PdfDocument(string path, string password)
{
    [DllImport("pdfium")] static extern void FPDF_InitLibrary();
    [DllImport("pdfium")] static extern nint FPDF_LoadDocument(string path, string password);
    [DllImport("pdfium")] static extern int FPDF_GetPageCount(nint document);
    [DllImport("pdfium")] static extern nint FPDF_LoadPage(nint document, int index);

    static PdfDocument() => FPDF_InitLibrary();

    /// <summary>
    /// This stub keeps whatever handle the load returns, even zero; PDFiumSharp's PdfDocument
    /// throws when the document fails to load.
    /// </summary>
    readonly nint handle = FPDF_LoadDocument(path, password);

    public IEnumerable<PdfPage> Pages =>
        Enumerable.Range(0, FPDF_GetPageCount(handle)).Select(i => new PdfPage(FPDF_LoadPage(handle, i)));
}

public class PdfPage(nint handle)
{
    [DllImport("pdfium")] static extern void FPDF_RenderPageBitmap(nint bitmap, nint page, int x, int y, int width, int height, int rotate, int flags);

    public void Render(PDFiumBitmap bitmap, PageOrientations orientation, RenderingFlags flags) =>
        FPDF_RenderPageBitmap(bitmap.Handle, handle, 0, 0, bitmap.Width, bitmap.Height, (int)orientation, (int)flags);
}

public class PDFiumBitmap : IDisposable
{
    [DllImport("pdfium")] static extern nint FPDFBitmap_Create(int width, int height, bool alpha);
    [DllImport("pdfium")] static extern bool FPDFBitmap_FillRect(nint bitmap, int x, int y, int width, int height, ulong color);
    [DllImport("pdfium")] static extern nint FPDFBitmap_GetBuffer(nint bitmap);
    [DllImport("pdfium")] static extern void FPDFBitmap_Destroy(nint bitmap);

    internal readonly nint Handle;
    internal readonly int Width, Height;

    public PDFiumBitmap(int width, int height, bool hasAlpha)
    {
        Handle = FPDFBitmap_Create(Width = width, Height = height, hasAlpha);
        FPDFBitmap_FillRect(Handle, 0, 0, width, height, 0xFFFFFFFF);
    }

    /// <summary>
    /// dpiX and dpiY are ignored here, unlike PDFiumSharp, which writes them into the saved
    /// bitmap's resolution.
    /// </summary>
    public void Save(Stream stream, double dpiX, double dpiY)
    {
        using var image = new Bitmap(Width, Height, Width * 4, PixelFormat.Format32bppArgb, FPDFBitmap_GetBuffer(Handle));
        image.Save(stream, ImageFormat.Bmp);
    }

    public void Dispose() => FPDFBitmap_Destroy(Handle);
}
