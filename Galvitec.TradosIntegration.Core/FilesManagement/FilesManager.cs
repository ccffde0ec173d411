/*
 * Resolves a folder under the application's base directory, creating it if absent, and finds files
 * there by name; GetFile checks FileExists first and throws ArgumentException when nothing
 * matches.
 */
using System;
using System.IO;

namespace Galvitec.TradosIntegration.Core.FilesManagement {
    public class FilesManager {

        private readonly DirectoryInfo fileDirectory;
        
        public FilesManager(string fileFolderPath) {
            string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileFolderPath);
            if (!Directory.Exists(folderPath)) {
                Directory.CreateDirectory(folderPath);
            }
            fileDirectory = new DirectoryInfo(folderPath);
        }

        public FileInfo GetFile(string fileId) {
            if (!FileExists(fileId)) {
                throw new ArgumentException("No such file exists");
            }
            // fileId is a GetFiles search pattern, so wildcards can match several files; only the
            // first is returned.
            return fileDirectory.GetFiles(fileId)[0];
        }

        public bool FileExists(string fileId) {
            return fileDirectory.GetFiles(fileId).Length != 0;
        }
    }
}
