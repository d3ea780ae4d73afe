/*
 * Chooses whether xls export is tuned for output size or for speed.
 */
using System;

namespace DevExpress.XtraExport
{
[Serializable]
public enum XlsExportOptimization
{
    BySize,
    BySpeed
};
}
