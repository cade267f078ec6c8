using NESTINGTOOL.IO;

namespace NESTINGTOOL.Services;
