// Stand-in for the conversion host's framework that loads this plug-in: only the members the plug-in uses.
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion
{
    public class BasicObjectConversionContext { }
}

namespace NationalInstruments.Conversion.Classic.Types
{
    public class BaseType { }

    public enum TagTypeCode { None, MXLCNameControl }

    public class TagType : BaseType
    {
        public TagTypeCode SubTypeCode { get; set; }
    }
}

namespace NationalInstruments.Conversion.Classic.Converters
{
    public interface IVariantDataFilter
    {
        bool SupportsType(BaseType type);

        IEnumerable<KeyValuePair<string, object>> FilterVariantData(BasicObjectConversionContext context, IEnumerable<KeyValuePair<string, object>> variantData);
    }
}
