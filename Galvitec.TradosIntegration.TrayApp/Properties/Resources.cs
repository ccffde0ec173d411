using System.Drawing;

namespace Galvitec.TradosIntegration.TrayApp.Properties
{
    /// <summary>
    /// The tray icon's images and tool tip. The icons are blank placeholders: the art is missing.
    /// </summary>
    internal static class Resources
    {
        internal const string DefaultToolTip = "GALVITEC Trados Agent";

        /// <summary>Shown while the service is stopped.</summary>
        internal static Icon Power => Load("Power.ico");

        /// <summary>Shown while the service runs.</summary>
        internal static Icon Play => Load("Play.ico");

        private static Icon Load(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            {
                return new Icon(stream);
            }
        }
    }
}
