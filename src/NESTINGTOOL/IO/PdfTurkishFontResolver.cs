using PdfSharp.Fonts;

namespace NESTINGTOOL.IO;
