namespace NeatWorksDatabaseController
{
    /// <summary>
    /// represents a delegate that permits progress events to be fired by the service controller.
    /// </summary>
    public delegate void ServiceProgressEventHandler(object sender, ServiceProgressEventArgs e);

    /// <summary>
    /// represents a delegate that permits service controller error events to be fired.
    /// </summary>
    public delegate void ServiceErrorOccuredHandler(string errorMessage);

    /// <summary>
    /// defines methods and properties required to control a service.
    /// </summary>
    public interface IServiceController
    {
        #region Methods

        /// <summary>
        /// stops the service.
        /// </summary>
        /// <returns>true if the service was stopped otherwise false.</returns>
        bool Stop();

        /// <summary>
        /// starteds the service.
        /// </summary>
        /// <returns>true if the service was started otherwise false.</returns>
        bool Start();

        /// <summary>
        /// checks whether the service exists or not.
        /// </summary>
        /// <returns>true if the service exists otherwise false.</returns>
        bool ServiceExists();

        /// <summary>
        /// checks if the service is running or not.
        /// </summary>
        /// <returns>true if the service is running otherwise false.</returns>
        bool IsRunning();

        #endregion

        #region Properties

        /// <summary>
        /// checks if an administrator is required to control this service.
        /// </summary>
        bool RequiresAdministrator { get; }

        #endregion

        #region Events

        /// <summary>
        /// This event gets propagated whenever the controller wishes to pass back progress information regarding its current operation.
        /// </summary>
        event ServiceProgressEventHandler Progress;

        /// <summary>
        /// This event gets propagated whenever the controller encounters an error which it wishes to alert the user to.
        /// </summary>
        event ServiceErrorOccuredHandler ErrorOccured;
        #endregion
    }
}
