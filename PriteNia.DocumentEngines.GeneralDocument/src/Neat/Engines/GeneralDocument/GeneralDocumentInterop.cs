/*
 * Exposes one shared instance that loads the native general document library and binds two of its
 * functions, which create and dispose a workflow processor, as delegates read through properties.
 * The delegate fields are set only in SetupDelegates, so the properties return null until it runs.
 */
namespace Neat.Engines.GeneralDocument {
	using System;
    using PriteNia.Common;

    /// <summary>
    /// Defines an interoperability interface
    /// for the Neat General Document Engine C API.
    /// </summary>
    internal class GeneralDocumentInterop : NeatInteropWrapper {
        private const string FrameworkGeneralDocumentDll = "Neat.GeneralDocument.C.dll";
		
		#region Singleton

        private static object _syncRoot = new object();
        private static volatile GeneralDocumentInterop _instance;

		public static GeneralDocumentInterop Instance {
			get {
				lock (_syncRoot) {
					if (_instance == null) {
						_instance = new GeneralDocumentInterop();
					}

					// Load runs on every read of Instance, not only when the instance is created,
					// and it runs inside the lock.
					_instance.Load(FrameworkGeneralDocumentDll);

					return (_instance);
				}
        	}
		}

        #endregion

		ncCreateWorkflowProcessorDelegate _ncCreateWorkflowProcessor;
        ncDisposeWorkflowProcessorDelegate _ncDisposeWorkflowProcessor;

		public delegate Int32 ncCreateWorkflowProcessorDelegate(out IntPtr pObject);
		public ncCreateWorkflowProcessorDelegate ncCreateWorkflowProcessor {
			get { return (_ncCreateWorkflowProcessor); }
		} // ncCreateWorkflowProcessor

        public delegate Int32 ncDisposeWorkflowProcessorDelegate(out IntPtr pObject);
        public ncDisposeWorkflowProcessorDelegate ncDisposeWorkflowProcessor {
            get { return (_ncDisposeWorkflowProcessor); }
        } // ncDisposeWorkflowProcessor

		protected override void SetupDelegates() {
			base.SetupDelegates();

			// Functions are looked up by exported name, so these strings must match the library's
			// exports exactly.
			_ncCreateWorkflowProcessor = GetFunction<ncCreateWorkflowProcessorDelegate>("ncCreateWorkflowProcessor");
			_ncDisposeWorkflowProcessor = GetFunction<ncDisposeWorkflowProcessorDelegate>("ncDisposeWorkflowProcessor");
		} // SetupDelegates
	} // GeneralDocumentInterop
} // Neat.Engines.GeneralDocument
