using ClosedXML.Excel;
using NESTINGTOOL.IO;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;
