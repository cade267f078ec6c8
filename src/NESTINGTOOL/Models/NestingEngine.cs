using NESTINGTOOL.Algorithms;
using NESTINGTOOL.Analytics;
using NESTINGTOOL.Core;
using System.Security.Cryptography;

namespace NESTINGTOOL.Models;
