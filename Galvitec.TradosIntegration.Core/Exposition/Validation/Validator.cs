namespace Galvitec.TradosIntegration.Core.Exposition.Validation
{
    /// <summary>
    /// Validates requests of TradosService; no operation calls a check of it yet.
    /// </summary>
    public class Validator
    {
    }
}
