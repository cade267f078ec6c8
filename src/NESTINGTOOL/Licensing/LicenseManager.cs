using System.Security.Cryptography;
using System.Text.Json;
using Standard.Licensing;

namespace NESTINGTOOL.Licensing;
