using NESTINGTOOL.Analytics;
using NESTINGTOOL.Core;
using NESTINGTOOL.Licensing;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;
