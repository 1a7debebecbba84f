// Stand-in for PDFiumSharp's enums.
namespace PDFiumSharp.Enums;

public enum PageOrientations { Normal }

public enum RenderingFlags { None }
