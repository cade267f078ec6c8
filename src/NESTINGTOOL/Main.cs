using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using NESTINGTOOL.Algorithms;
using NESTINGTOOL.IO;
using NESTINGTOOL.Licensing;
using NESTINGTOOL.Models;
using Spectre.Console;

namespace NESTINGTOOL;
