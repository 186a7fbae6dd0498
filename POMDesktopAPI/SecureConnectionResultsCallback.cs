using Galdevia.POM.AgentApi.Common;
using Galdevia.POM.Agent.ObjectModel;
using log4net;
using System.Linq;
using System.Timers;

namespace POMDesktopApi
{
    /// <summary>
    /// Callback event used to send response from secure connection initialization.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void SecureConnectionResultsCallback(object sender, SecureConnectionResults args);
}
