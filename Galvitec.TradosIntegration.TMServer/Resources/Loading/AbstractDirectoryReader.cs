/*
 * Collects resources from one fixed subfolder of a given path. CollectResources joins the path
 * with the expected folder name and returns an empty list when that folder does not exist.
 * Otherwise it asks the subclass for child readers of that folder and flattens everything they
 * collect into one list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal abstract class AbstractDirectoryReader : IResourceReader
    {
        private readonly string path;
        private readonly string expectedFolderName;

        protected AbstractDirectoryReader(string path, string expectedFolderName)
        {
            this.path = path;
            this.expectedFolderName = expectedFolderName;
        }

        public virtual List<Resource.ResourceAssembler> CollectResources()
        {
            string resourcesDirectory = Path.Combine(path, expectedFolderName);
            if (!Directory.Exists(resourcesDirectory)) {
                return new List<Resource.ResourceAssembler>();
            }
            
            return CreateChildrenReaders(resourcesDirectory)
                .SelectMany(resourceReader => resourceReader.CollectResources())
                .ToList();
        }

        /// <summary>
        /// Receives the already joined subfolder path, not the original path, so subclasses work
        /// one level deeper.
        /// </summary>
        protected abstract IEnumerable<IResourceReader> CreateChildrenReaders(string path);
    }
}
