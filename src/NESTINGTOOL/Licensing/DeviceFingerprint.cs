using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace NESTINGTOOL.Licensing;
