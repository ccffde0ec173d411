/*
 * Turns each immediate subdirectory of a folder into at most one resource assembler. A
 * subdirectory must contain exactly one file with the configured extension, and that file's path
 * is handed to the factory function supplied by the caller. A subdirectory with no matching file
 * is logged as a warning and skipped. A subdirectory with several matches aborts the whole
 * collection with a ResourcesLoadingException, and IO failures while listing its files are wrapped
 * in the same exception type.
 */
using log4net;
using System.IO;
using System.Linq;
using Galvitec.TradosIntegration.TMServer.Exceptions;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class ResourceReader : IResourceReader
    {
        private readonly string resourceExtension;
        private readonly string path;
        /// <summary>
        /// Factory that turns a resource file path into an assembler. The term base and translation
        /// memory readers pass ResourceFactory methods here.
        /// </summary>
        private readonly System.Func<string, Resource.ResourceAssembler> createResourceAssemblerFunction;
        private readonly ILog logger = LogManager.GetLogger(typeof(ResourceReader));

        public ResourceReader(string path, string resourceExtension, System.Func<string, Resource.ResourceAssembler> createResourceAssemblerFunction)
        {
            this.path = path;
            this.resourceExtension = resourceExtension;
            this.createResourceAssemblerFunction = createResourceAssemblerFunction;
        }

        public System.Collections.Generic.List<Resource.ResourceAssembler> CollectResources()
        {
            // Listing the folder itself is outside the try below, so IO errors here propagate
            // unwrapped; null results for empty subdirectories are dropped.
            return Directory.EnumerateDirectories(path)
                .Select(LoadResourceFromDir)
                .Where(resourceAssembler => resourceAssembler != null)
                .ToList();
        }

        private Resource.ResourceAssembler LoadResourceFromDir(string resourceDirPath)
        {
            try
            {
                // Only the top level of the subdirectory is searched, for names ending with the
                // given extension.
                string[] paths = Directory.GetFiles(resourceDirPath, "*" + resourceExtension);
                if (paths.Count() == 0)
                {
                    logger.Warn("There is no resource in directory: " + resourceDirPath);
                    return null;
                }
                if (paths.Count() > 1)
                {
                    // This exception is not an IOException, so it passes through the catch
                    // unchanged.
                    throw new ResourcesLoadingException("Too many TMs/TBs in directory: " + resourceDirPath + " don't know which one should load.");
                }

                string resourcePath = paths[0];
                return createResourceAssemblerFunction(resourcePath);
            }
            catch (IOException ioe)
            {
                throw new ResourcesLoadingException("Cannot load resource from directory: " + resourceDirPath, ioe);
            }
        }
    }
}
