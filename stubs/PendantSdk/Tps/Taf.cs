// Stand-in for the pendant SDK's view framework interfaces (Taf), written from the project's callers.
namespace ABB.Robotics.Tps.Taf
{
    /// <summary>Implemented by a view that the pendant host installs and removes.</summary>
    public interface ITpsViewSetup
    {
        /// <summary>
        /// Called when the view is installed; <paramref name="sender"/> is the host (an
        /// <see cref="ITpsViewLaunchServices"/>). Returning false rejects the install.
        /// </summary>
        bool Install(object sender, object data);

        /// <summary>Called before the view is removed.</summary>
        void Uninstall();
    }

    /// <summary>Implemented by a view that wants to know when it gains or loses the screen.</summary>
    public interface ITpsViewActivation
    {
        /// <summary>Called when the view becomes the visible one.</summary>
        void Activate();

        /// <summary>Called when another view takes the screen.</summary>
        void Deactivate();
    }

    /// <summary>Host services for starting other pendant views.</summary>
    public interface ITpsViewLaunchServices
    {
        /// <summary>
        /// Starts the view <paramref name="typeName"/> from <paramref name="assemblyName"/>;
        /// <paramref name="cookie"/> identifies it. Returns false when it could not be started.
        /// </summary>
        bool LaunchView(string assemblyName, string typeName, object args, bool asSingleInstance, out object cookie);

        /// <summary>Starts one of the pendant's standard views.</summary>
        bool LaunchView(FpStandardView view, object args, bool asSingleInstance, out object cookie);
    }

    /// <summary>The pendant's standard views.</summary>
    public enum FpStandardView
    {
        /// <summary>The program data view.</summary>
        RL
    }
}
