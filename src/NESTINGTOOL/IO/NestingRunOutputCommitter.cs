using NESTINGTOOL.Core;
using NESTINGTOOL.Models;

namespace NESTINGTOOL.IO;
