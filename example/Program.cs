// Does the conversion host's part: finds the plug-in in this folder, picks the filter for MXLC name controls
// and filters the key=value arguments given.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;

var container = new CompositionContainer(new AssemblyCatalog(Path.Combine(AppContext.BaseDirectory, "NationalInstruments.MXLC.Conversion.dll")));
var filter = container.GetExportedValues<IVariantDataFilter>().First(f => f.SupportsType(new TagType { SubTypeCode = TagTypeCode.MXLCNameControl }));
var variantData = args.Select(a => a.Split('=', 2))
    .Select(p => new KeyValuePair<string, object>(p[0], uint.TryParse(p[1], out var u) ? u : p[1]));
foreach (var pair in filter.FilterVariantData(new BasicObjectConversionContext(), variantData))
{
    Console.WriteLine($"{pair.Key}={pair.Value}");
}
