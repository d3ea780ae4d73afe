/*
 * Writes string field values onto a line item, looking up each field's grid descriptor by ID for
 * the line item's object type. Each string is converted to the type its control expects before
 * setValue is called; the two MapValues overloads differ only in whether keys are IDs or
 * descriptors.
 */
using System.Collections.Generic;
using System.Globalization;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;

namespace ElmeRen.Inbox.Data
{
    internal static class DescriptorToObjectMapper
    {
        public static void MapValues(acNRBase lineItem, IEnumerable<KeyValuePair<short, string>> fieldData)
        {
            ccGridDescriptorManager gridDescriptorManager = ccObjectManager.getGridDescriptorManager(lineItem.ObjectType);

            foreach (var pair in fieldData)
            {
                SetLineItemValue(lineItem, gridDescriptorManager, pair.Key, pair.Value);
            }
        }

        public static void MapValues(acNRBase lineItem, IEnumerable<KeyValuePair<ccGridDescriptor, string>> fieldData)
        {
            ccGridDescriptorManager gridDescriptorManager = ccObjectManager.getGridDescriptorManager(lineItem.ObjectType);

            foreach (var pair in fieldData)
            {
                SetLineItemValue(lineItem, gridDescriptorManager, pair.Key.DescriptorId, pair.Value);
            }
        }

        private static void SetLineItemValue(acNRBase lineItem, ccGridDescriptorManager gridDescriptorManager, short descriptorId, string value)
        {
            ccGridDescriptor descriptor = gridDescriptorManager.GetDescriptorByID(descriptorId);

            object mappedValue = null;

            // The descriptor's control type chooses the conversion; any type without a case passes
            // the string through unchanged.
            FieldMapper.FieldTypes fieldType = (FieldMapper.FieldTypes)descriptor.ControlTypeId;

            switch (fieldType)
            {
                case FieldMapper.FieldTypes.CheckBox:

                        bool boolValue;
                        // When parsing fails the value stays null and setValue still runs, so an
                        // unparsable entry such as "abc" for a check box becomes null rather than
                        // an error.
                        if (bool.TryParse(value, out boolValue))
                            mappedValue = boolValue;
                    break;
                case FieldMapper.FieldTypes.CalcEdit:
                        decimal decimalValue;
                        // Currency style accepts symbols and group separators, so in a US culture
                        // "$1,234.50" parses to 1234.50.
                        if (decimal.TryParse(value, NumberStyles.Currency, CultureInfo.CurrentCulture, out decimalValue))
                            mappedValue = decimalValue;
                    break;
                case FieldMapper.FieldTypes.DateEdit:
                        System.DateTime dateTimeValue;
                        if (System.DateTime.TryParse(value, out dateTimeValue))
                            mappedValue = dateTimeValue;
                    break;
                default:
                    mappedValue = value;
                    break;
            }

            lineItem.setValue(descriptor, mappedValue);
        }
    }
}
