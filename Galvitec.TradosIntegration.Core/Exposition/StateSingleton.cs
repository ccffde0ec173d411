using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galvitec.TradosIntegration.Configuration;

namespace Galvitec.TradosIntegration.Core.Exposition
{
    /// <summary>
    /// Registry of imported projects, project guid -> project file, kept in a plain file in the
    /// projects folder so that it survives a restart of the service.
    /// </summary>
    public class StateSingleton
    {
        public const string RegistryFileName = "projects.registry";
        private static readonly StateSingleton instance = new StateSingleton();
        private readonly object syncRoot = new object();

        public static StateSingleton Instance
        {
            get { return instance; }
        }

        private static string RegistryPath()
        {
            return Path.Combine(ConfigurationSingleton.Instance.AgentConfiguration.ProjetDirectory, RegistryFileName);
        }

        private Dictionary<Guid, string> Load()
        {
            string path = RegistryPath();
            if (!File.Exists(path))
            {
                return new Dictionary<Guid, string>();
            }
            return File.ReadAllLines(path)
                .Select(line => line.Split(new[] { '\t' }, 2))
                .Where(parts => parts.Length == 2)
                .ToDictionary(parts => Guid.Parse(parts[0]), parts => parts[1]);
        }

        private void Save(Dictionary<Guid, string> projects)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(RegistryPath()));
            File.WriteAllLines(RegistryPath(), projects.Select(p => p.Key + "\t" + p.Value));
        }

        public void importProject(Guid projectGuid, string projectPath)
        {
            lock (syncRoot)
            {
                // An older project at this path was moved to the backup folder: its id no longer applies.
                var projects = Load().Where(p => p.Value != projectPath).ToDictionary(p => p.Key, p => p.Value);
                projects[projectGuid] = projectPath;
                Save(projects);
            }
        }

        /// <summary>The project file of a registered project, or null for an unknown guid.</summary>
        public string findProjectByGuid(Guid projectGuid)
        {
            lock (syncRoot)
            {
                string path;
                return Load().TryGetValue(projectGuid, out path) ? path : null;
            }
        }

        /// <summary>Deletes the project's folder and forgets the project.</summary>
        public void removeProject(Guid projectGuid)
        {
            lock (syncRoot)
            {
                var projects = Load();
                string path;
                if (projects.TryGetValue(projectGuid, out path))
                {
                    string folder = Path.GetDirectoryName(path);
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                    projects.Remove(projectGuid);
                    Save(projects);
                }
            }
        }
    }
}
