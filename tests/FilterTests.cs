/*
 * Loads the plug-in assembly from the test output folder through a composition catalog and checks
 * it as the host would: one filter export, the same instance on each request, support for MXLC
 * name control tags only, and a fixed order when rewriting sample arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using Xunit;

public class FilterTests
{
    readonly CompositionContainer _container = new CompositionContainer(new AssemblyCatalog(Path.Combine(AppContext.BaseDirectory, "NationalInstruments.MXLC.Conversion.dll")));

    /// <summary>
    /// GetExportedValue throws unless exactly one export matches, so each use also checks the
    /// count.
    /// </summary>
    IVariantDataFilter Filter => _container.GetExportedValue<IVariantDataFilter>();

    [Fact]
    public void HostFindsOneSharedExport()
    {
        Assert.Single(_container.GetExportedValues<IVariantDataFilter>());
        Assert.Same(Filter, Filter);
    }

    [Fact]
    public void SupportsOnlyMXLCNameControlTagTypes()
    {
        Assert.True(Filter.SupportsType(new TagType { SubTypeCode = TagTypeCode.MXLCNameControl }));
        Assert.False(Filter.SupportsType(new BaseType()));
        Assert.False(Filter.SupportsType(new TagType { SubTypeCode = TagTypeCode.None }));
    }

    [Fact]
    public void FiltersVariantDataInOrder()
    {
        var data = new[] { KeyValuePair.Create("device", (object)"Dev1"), KeyValuePair.Create("displayFilter", (object)4u), KeyValuePair.Create("label", (object)"Gain") };
        // KeyValuePair prints as [key, value]. Here device yields two entries, displayFilter 4u
        // becomes mxlcShowAdvanced False, and label passes through unchanged.
        Assert.Equal("[mxlcFilterByDevice, Dev1], [mxlcAllowFilterByDevice, True], [mxlcShowAdvanced, False], [label, Gain]",
            string.Join(", ", Filter.FilterVariantData(new BasicObjectConversionContext(), data)));
    }
}
