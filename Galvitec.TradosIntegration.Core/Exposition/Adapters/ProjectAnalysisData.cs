/*
 * Serializable holder pairing a Guid for an analysis with a byte-array hash of input files.
 */
using System;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    [Serializable]
    public class ProjectAnalysisData
    {
        public Guid RecentAnalysisGuid { get; set; }

        public byte [] InputFilesHash { get; set; }
    }
}
