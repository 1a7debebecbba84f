// Stand-in for PDFiumSharp's enums: the values Converter passes.
namespace PDFiumSharp.Enums;

public enum PageOrientations { Normal }

public enum RenderingFlags { None }
