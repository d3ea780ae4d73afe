/*
 * Translates enum values between the interop workflow and scanner types and the Neat component
 * types through a single list of value pairs built once in the static constructor. Each pair is
 * stored in both directions, so Convert works either way, scanning the list for the first entry
 * whose declared source and target types match exactly and whose source value equals the input. A
 * value with no entry throws InvalidOperationException naming both types and the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriteNia.Common;
using PriteNia.Imaging;
using PriteNia.nCapture.CaptureProviders.Neat;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Mapper from Interop type to Neat Component Type.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// Filled only during static construction and read afterwards; order matters because
        /// Convert returns the first match.
        /// </summary>
        static readonly IList<Map> Maps;

        static Mapper()
        {
            Maps = new List<Map>();

            FillMaps();
        }

        /// <summary>
        /// One directed entry: a value of FromType paired with the ToType value it converts to.
        /// Values are held as object, so enum members and the rotation ints are boxed.
        /// </summary>
        private class Map
        {
            public Map(Type type1, object value1, Type type2, object value2)
            {
                FromType = type1;
                FromValue = value1;

                ToType = type2;
                ToValue = value2;
            }

            public Type FromType { get; private set; }
            public object FromValue { get; private set; }

            public Type ToType { get; private set; }
            public object ToValue { get; private set; }
        }

        /// <summary>
        /// Several source values share a target here, so the reverse direction picks the earliest:
        /// NeatDocumentType.Unknown converts back to WorkflowDocumentType.Unclassified, not
        /// Unknown, and NeatWorksScannerButton.Scan converts back to NeatCaptureSourceButton.Scan,
        /// not Undefined. Reordering these calls changes those reverse results.
        /// </summary>
        private static void FillMaps()
        {
            // NEATSW specific mappings
            Add(
                WorkflowDocumentType.BusinessCard,
                NeatDocumentType.BusinessCard
            );
            Add(
                WorkflowDocumentType.Document,
                NeatDocumentType.FlatbedDocument
            );
            Add(
                WorkflowDocumentType.Receipt,
                NeatDocumentType.Receipt
            );
            Add(
                WorkflowDocumentType.Unclassified,
                NeatDocumentType.Unknown
            );
            Add(
                WorkflowDocumentType.Unknown,
                NeatDocumentType.Unknown
            );

            // Rotations pair with int degrees registered as typeof(int), so Convert must use int
            // as the other type: Convert<WorkflowImageRotation, int>(Right) gives 90 and
            // Convert<int, WorkflowImageRotation>(-90) gives Left.
            Add(
                WorkflowImageRotation.Left,
                -90
            );
            Add(
                WorkflowImageRotation.None,
                0
            );
            Add(
                WorkflowImageRotation.Right,
                90
            );

            Add(
                WorkflowImageFormat.NR_BMP_IMAGE,
                NeatImageFormat.NR_BMP_IMAGE
            );
            Add(
                WorkflowImageFormat.NR_GIF_IMAGE,
                NeatImageFormat.NR_GIF_IMAGE
            );
            Add(
                WorkflowImageFormat.NR_JPEG_IMAGE,
                NeatImageFormat.NR_JPEG_IMAGE
            );
            Add(
                WorkflowImageFormat.NR_PNG_IMAGE,
                NeatImageFormat.NR_PNG_IMAGE
            );
            Add(
                WorkflowImageFormat.NR_TIFF_IMAGE,
                NeatImageFormat.NR_TIFF_IMAGE
             );
            Add(
                WorkflowImageFormat.NR_UNSUPPORTED_IMAGE,
                NeatImageFormat.NR_UNSUPPORTED_IMAGE
             );

            // Capture device specific mappings
            Add(
                NeatCaptureSourceType.NeatMobileCorporate,
                ScannerType.NeatMobileSilver
            );
            Add(
                NeatCaptureSourceType.NeatMobileLegacy,
                ScannerType.NeatMobile2008
            );
            Add(
                NeatCaptureSourceType.NeatMobile,
                ScannerType.NeatMobile
            );
            Add(
                NeatCaptureSourceType.NeatAdfCorporate,
                ScannerType.NeatAdf2008
            );
            Add(
                NeatCaptureSourceType.NeatAdf,
                ScannerType.NeatAdf
            );
            

            Add(
                DeviceResultCode.Success,
                NeatWorksScannerStatus.Success
            );
            // Cancelled becomes a plain Failure; converting Failure back gives Cancelled, the only
            // device code paired with it.
            Add(
                DeviceResultCode.Cancelled,
                NeatWorksScannerStatus.Failure
            );
            Add(
                DeviceResultCode.DeviceInUse,
                NeatWorksScannerStatus.Busy
            );
            Add(
                DeviceResultCode.NoCalibrationData,
                NeatWorksScannerStatus.NoCalibrationData
            );
            Add(
                DeviceResultCode.NoPaper,
                NeatWorksScannerStatus.NoPaper
            );
            Add(
                DeviceResultCode.Unknown,
                NeatWorksScannerStatus.Undefined
            );

            Add(
                NeatCaptureSourceButton.Scan,
                NeatWorksScannerButton.Scan
            );
            Add(
                NeatCaptureSourceButton.Pdf,
                NeatWorksScannerButton.Pdf
            );

            // In the case of ScannerButtonChange, we send the ScannerButtonCode of Undefined;
            Add(
                NeatCaptureSourceButton.Undefined,
                NeatWorksScannerButton.Scan
            );

        }

        /// <summary>
        /// Add a map of the form TFormateX == tFormat2UY
        /// and vice versa
        /// </summary>
        /// <typeparam name="TFormat1"></typeparam>
        /// <typeparam name="TFormat2"></typeparam>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        private static void Add<TFormat1, TFormat2>(TFormat1 value1, TFormat2 value2)
        {
            // The types come from the call site's type arguments, so adding with an int literal
            // registers typeof(int) and not another numeric type.
            Maps.Add(new Map(typeof(TFormat1), value1, typeof(TFormat2), value2));
            
            // And vice versa
            Maps.Add(new Map(typeof(TFormat2), value2, typeof(TFormat1), value1));
        }

        /// <summary>
        /// Convert a value between two known, intereop and component types.
        /// </summary>
        /// <typeparam name="TFromFormat">Type of value being converted</typeparam>
        /// <typeparam name="TToFormat">Desired type</typeparam>
        /// <param name="value">Value to convert</param>
        /// <returns>Converted value</returns>
        public static TToFormat Convert<TFromFormat, TToFormat>(TFromFormat value)
        {
            // Walks the entries in the order FillMaps added them; types are compared with exact
            // Type equality, so a base or interface type argument never matches.
            foreach (Map map in Maps)
            {
                if ((map.FromType == typeof(TFromFormat)) &&
                    (map.ToType == typeof(TToFormat)))
                {
                    // object.Equals compares the boxed values, so an enum member matches another
                    // of the same type and value; the cast succeeds because FromType was just
                    // checked to be TFromFormat.
                    if ( object.Equals( (TFromFormat)map.FromValue, value))
                        return (TToFormat)map.ToValue;
                }
            }

            // Reached when no entry matches, for example converting a WorkflowImageRotation to
            // long, or a value not added in FillMaps.
            throw new InvalidOperationException(
                string.Format("Missing map from {0} to {1}.  Value = {2}",
                    typeof(TFromFormat).Name,
                    typeof(TToFormat).Name,
                    value));
        }
    }
}
