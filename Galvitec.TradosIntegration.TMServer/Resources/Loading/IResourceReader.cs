using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    /// <summary>
    /// Reads the resources stored under one folder of the TMs directory.
    /// </summary>
    internal interface IResourceReader
    {
        List<Resource.ResourceAssembler> CollectResources();
    }
}
