using NESTINGTOOL.Analytics;
using NESTINGTOOL.Services;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Security.Cryptography;
using System.Text.Json;

namespace NESTINGTOOL.Models;
