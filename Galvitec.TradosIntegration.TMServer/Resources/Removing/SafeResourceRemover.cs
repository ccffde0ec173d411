/*
 * Removes a resource's whole folder recursively, including everything in it. Any failure is
 * reported as a ResourceRemovingException that names the folder and wraps the original exception.
 */
using System;
using System.IO;
using Galvitec.TradosIntegration.TMServer.Exceptions;

namespace Galvitec.TradosIntegration.TMServer.Resources.Removing
{
    /// <summary>
    /// Deletes the folder that holds a resource and its descriptor.
    /// </summary>
    public class SafeResourceRemover
    {
        private readonly string folder;

        public SafeResourceRemover(string folder)
        {
            this.folder = folder;
        }

        public void Delete()
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (Exception e)
            {
                throw new ResourceRemovingException("Cannot remove resource folder " + folder, e);
            }
        }
    }
}
