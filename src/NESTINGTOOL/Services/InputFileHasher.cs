using System.Security.Cryptography;

namespace NESTINGTOOL.Services;
