/*
 * Renders each PDF page into a 1920 by 1080 bitmap, re-encodes it as PNG, and writes one numbered
 * file per page into the target directory, returning the paths in page order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PDFiumSharp;
using PDFiumSharp.Enums;
using System.Drawing.Imaging;

namespace PDFExporter
{
    public class Converter
    {
        private const double Scale = 4.166666666666667;

        /// <summary>
        /// Decodes the given image bytes with System.Drawing and re-saves them as PNG into a fresh
        /// memory buffer.
        /// </summary>
        private byte[] BmpToPng(byte[] bmp)
        {
            using var image = Image.FromStream(new MemoryStream(bmp));

            var ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);

            return ms.ToArray();
        }


        /// <summary>
        /// Files are named by zero-based page position, so the first page becomes 0.png, and
        /// existing files with those names are overwritten.
        /// </summary>
        public string[] PdfToPng(string pdfPath, string targetDirectory)
        {

            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            var paths = new List<string>();

            var pageIndex = 0;

            PdfDocument doc = new PdfDocument(pdfPath, "password");
            foreach (var page in doc.Pages)
            {
                var width = 1920;
                var height = 1080;

                // The post-increment names this page with the current index and advances it for
                // the next page.
                var fileTarget = Path.Combine(targetDirectory, string.Format("{0}.png", pageIndex++));


                using var bitmap = new PDFiumBitmap(width, height, true);
                MemoryStream stream = new MemoryStream();

                page.Render(bitmap, PageOrientations.Normal, RenderingFlags.None);
                bitmap.Save(stream, 300d, 300d);

                // The rendered bitmap is decoded and saved again as PNG before it is written to
                // disk.
                var png = BmpToPng(stream.ToArray());

                File.WriteAllBytes(fileTarget, png);
                paths.Add(fileTarget);
            }
            return paths.ToArray();
        }
    }
}
