/*
 * Binds managed delegates to exports of a native business-card library, for creating and disposing
 * a workflow processor and building formatted text from an image. The Instance getter creates one
 * shared instance on first use and calls Load with the library name on every access.
 * SetupDelegates runs the base class's setup first, then fills the delegate fields by export name.
 */
using System;
using System.Runtime.InteropServices;
using PriteNia.Common;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    internal class BusinessCardInterop : NeatInteropWrapper
    {
        #region Interop instance
        private static object _syncRoot = new object();
        private const string FrameworkBusinessCardDll = "Neat.BusinessCard.C.dll";
        private static volatile BusinessCardInterop _instance;
        public static BusinessCardInterop Instance
        {
            get
            {
                // The lock covers both creation and Load, so concurrent callers get one instance
                // and never call Load at the same time.
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new BusinessCardInterop();

                    _instance.Load(FrameworkBusinessCardDll);
                    return _instance;
                }
            }
        }
        #endregion

        protected override void SetupDelegates()
        {
            base.SetupDelegates();

            // Each string must match the native export name exactly.
            _ncCreateWorkflowProcessor = GetFunction<ncCreateWorkflowProcessorDelegate>("ncCreateWorkflowProcessor");
            _ncDisposeWorkflowProcessor = GetFunction<ncDisposeWorkflowProcessorDelegate>("ncDisposeWorkflowProcessor");
            m_rezoneText = GetFunction<ncBuildFormattedTextDelegate>("ncBuildFormattedText");
        }
        #region Delegate Declarations

        /// <summary>
        /// The caller passes image bytes with their length and an int array of boxes with a count.
        /// The native side returns a box pointer, its count and a text pointer through the ref
        /// parameters.
        /// </summary>
        public delegate NeatInteropError ncBuildFormattedTextDelegate([MarshalAs(UnmanagedType.LPArray)] byte[] inImgBuffer, 
            int inImgBufferLength, [MarshalAs(UnmanagedType.LPArray)] int[] inBoxes, int inBoxNo, ref IntPtr outBoxes, ref int outBoxesNo, ref IntPtr outText);    //rezoneText
        /// <summary>
        /// Holds the ncBuildFormattedText export and is exposed only through the
        /// ncBuildFormattedText property.
        /// </summary>
        private ncBuildFormattedTextDelegate m_rezoneText;

        public delegate NeatInteropError ncCreateWorkflowProcessorDelegate(out IntPtr pObject);
        private ncCreateWorkflowProcessorDelegate _ncCreateWorkflowProcessor;
        public ncCreateWorkflowProcessorDelegate ncCreateWorkflowProcessor { get { return _ncCreateWorkflowProcessor; } }

        public delegate NeatInteropError ncDisposeWorkflowProcessorDelegate(out IntPtr pObject);
        private ncDisposeWorkflowProcessorDelegate _ncDisposeWorkflowProcessor;
        public ncDisposeWorkflowProcessorDelegate ncDisposeWorkflowProcessor { get { return _ncDisposeWorkflowProcessor; } }
        public ncBuildFormattedTextDelegate ncBuildFormattedText
        {
	        get { return m_rezoneText; }
        }

        #endregion

    }

}
