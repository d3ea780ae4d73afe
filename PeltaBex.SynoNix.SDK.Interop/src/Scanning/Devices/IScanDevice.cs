/*
 * Declares a loadable scanner device that adds load, unload, clean, calibrate and acquire commands
 * to IScanSource's state. It reports outcomes through events rather than return values, and each
 * event passes the device itself as its first argument.
 */
using System;
using PriteNia.nCapture.CaptureProviders.Neat;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Item;
using PeltaBex.SynoNix.SDK.Interop.Scanning.Result;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Devices
{
    public interface IScanDevice : IScanSource, IDisposable
    {
        void Load();
        void Unload();
        void Clean();
        void Calibrate();
        void Acquire(ScannerSettings inputSettings);
        void CleanupOnDisconnect();

        event Delegates.ScanAction<IScanDevice, InputItem>                  OnItemAvailable;
        event Delegates.ScanAction<IScanDevice, IScanResult>        OnAcquireComplete;
        event Delegates.ScanAction<IScanDevice, IScanResult>        OnCalibrationComplete;
        event Delegates.ScanAction<IScanDevice, IScanResult>        OnCleanComplete;
        /// <summary>
        /// Button presses use nCapture's NeatCaptureSourceButton, not the NeatWorksScannerButton
        /// carried by IScannerManager's ScanRequested event.
        /// </summary>
        event Delegates.ScanAction<IScanDevice, NeatCaptureSourceButton> OnButtonPressed;
        event Delegates.AcquireCalledDelegate                       OnAcquireCalled;
        event Delegates.UnloadedDelegate                                    OnUnloaded;
    }
}
