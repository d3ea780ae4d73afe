namespace com.elmeren.gui.popupmessages
{
    /// <summary>
    /// How far the start has come, for the splash screen's progress bar: the step reached last
    /// (the bar jumps to it) and the step now worked on (the bar creeps toward it).
    /// </summary>
    internal static class AppStartupStatus
    {
        private static volatile int _currentProgressValue = (int)StartupStep.Initial;
        private static volatile int _nextProgressValue = (int)StartupStep.Initial;

        /// <summary>
        /// The step before is reached; the start now works toward nextStep.
        /// </summary>
        public static void SetNextStep(StartupStep nextStep)
        {
            _currentProgressValue = _nextProgressValue;
            _nextProgressValue = (int)nextStep;
        }

        public static int CurrentProgressValue
        {
            get { return _currentProgressValue; }
        }

        public static int NextProgressValue
        {
            get { return _nextProgressValue; }
        }
    }
}
