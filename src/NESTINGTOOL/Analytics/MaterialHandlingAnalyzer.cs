using NESTINGTOOL.Core;

namespace NESTINGTOOL.Analytics;
