using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using NESTINGTOOL.Core;
using NESTINGTOOL.Models;
using IxLayer = netDxf.Tables.Layer;

namespace NESTINGTOOL.IO;
