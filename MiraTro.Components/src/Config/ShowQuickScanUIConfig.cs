/*
 * Exposes the ShowQuickScanUI setting as a bool, reading it as true when the key is missing, empty
 * or not a valid bool.
 */
using System;
using ElmeRen.Core.Utilities;

namespace MiraTro.Components.Config
{
    public class ShowQuickScanUIConfig : IShowQuickScanUIConfig
    {
        public bool ShowQuickScanUI
        {
            get
            {
                bool showQuickScanUI;
                if (Boolean.TryParse(ConfigFileManager.getValue(ConfigFileManager.sKEYVALUE_ShowQuickScanUI, Boolean.TrueString), out showQuickScanUI))
                {
                    return showQuickScanUI;
                }
                else
                {
                    return true;
                }
            }
            // Stores True or False through setValue, which rewrites the settings file and can
            // throw.
            set { ConfigFileManager.setValue(ConfigFileManager.sKEYVALUE_ShowQuickScanUI, value.ToString()); }
        }
    }
}
