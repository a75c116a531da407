/*
 * Rewrites the variant data attributes of MXLC name controls during conversion, and is exported
 * through MEF as one shared IVariantDataFilter. SupportsType picks which types reach
 * FilterVariantData, which renames the device attribute, splits the displayFilter bit field into
 * two boolean flags, and passes every other attribute through.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;


namespace NationalInstruments.MXLC.Conversion
{
    /// <summary>
    /// This is an IVariantDataFilter
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof (IVariantDataFilter))]
    class MXLCNameControlVariantDataFilter : IVariantDataFilter
    {
        /// <summary>
        /// Output keys that replace the incoming device and displayFilter attributes.
        /// </summary>
        const string AllowFilterByDeviceKey = "mxlcAllowFilterByDevice";
        const string FilterByDeviceKey = "mxlcFilterByDevice";
        const string ShowAdvancedKey = "mxlcShowAdvanced";
        /// <summary>
        /// Bit masks tested against displayFilter: 4 sets the allow-filter-by-device flag and 8192
        /// sets the show-advanced flag.
        /// </summary>
        const uint _filterOnDeviceMask = 4;
        const uint _advancedTerminalsMask = 8192;
      
        /// <summary>
        /// Implement IVariantDataFilter.SupportsType
        /// </summary>
        /// <param name="type">
        /// The type of the object being filtered
        /// </param>
        public bool SupportsType(BaseType type)
        {
            // A null type or any non-TagType casts to null here, so it gets false, as does a
            // TagType with any other subtype.
            var asTagType = type as TagType;
            if (asTagType != null && asTagType.SubTypeCode == TagTypeCode.MXLCNameControl)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Implement IVariantDataFilter.FilterVariantData
        /// </summary>
        /// <param name="context">
        /// The context of the current conversion operation.
        /// </param>
        /// <param name="variantData">
        /// The variant data being filtered.
        /// </param>
        public IEnumerable<KeyValuePair<string, object>> FilterVariantData
        (
            BasicObjectConversionContext context,
            IEnumerable<KeyValuePair<string, object>> variantData
        )
        {
            // This is a lazy iterator, so no attribute is read until the caller enumerates the
            // result.
            foreach (var attribute in variantData)
            {
                switch (attribute.Key)
                {
                    case "device":
                        {
                            yield return new KeyValuePair<string, object>(FilterByDeviceKey, attribute.Value);
                            break;
                        }
                    case "displayFilter":
                        {
                            // The value must be a boxed uint for the unboxing cast to succeed. For
                            // example, 8196 (4 | 8192) gives true for both flags, while 4 gives
                            // true and then false.
                            yield return new KeyValuePair<string, object>(AllowFilterByDeviceKey, ((uint)attribute.Value & _filterOnDeviceMask) != 0);
                            yield return new KeyValuePair<string, object>(ShowAdvancedKey, ((uint)attribute.Value & _advancedTerminalsMask) != 0);
                            break;
                        }
                    default:
                        {
                            // Attributes other than device and displayFilter are passed through
                            // unchanged.
                            yield return attribute;
                            break;
                        }
                }
            }
        }


    }
}
