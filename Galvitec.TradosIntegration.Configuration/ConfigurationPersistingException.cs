using System;

namespace Galvitec.TradosIntegration.Configuration;

/// <summary>
/// An exception that occurs when problems occur 
/// while data are persisted to the configuration storage
/// </summary>
public class ConfigurationPersistingException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationPersistingException"/> class.
    /// </summary>
    public ConfigurationPersistingException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
