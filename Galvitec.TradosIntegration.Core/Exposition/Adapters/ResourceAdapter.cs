/*
 * Base class for items that are placed into a Trados file-based project on behalf of a
 * TradosProjectAdapter. Each subclass implements AddToProject and records the resulting project
 * file id through SetGuid, which callers later read with GetGuid. SetFileRole is a shared helper
 * that changes the role of one project file and turns the API's InvalidCastException into an
 * InternalException naming the file.
 */
using System;
using Sdl.ProjectAutomation.FileBased;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Sdl.ProjectAutomation.Core;
using log4net;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    public abstract class ResourceAdapter
    {
        protected TradosProjectAdapter project;
        protected Guid guid;
        private ILog log = LogManager.GetLogger(typeof(ResourceAdapter));

        protected ResourceAdapter(TradosProjectAdapter project)
        {
            this.project = project;
        }

        public Guid GetGuid()
        {
            return guid;
        }

        internal void SetGuid(Guid guid)
        {
            this.guid = guid;
        }

        public abstract void AddToProject(FileBasedProject project, OptionsMapAdapter optionsMap);

        protected void SetFileRole(FileBasedProject project, Guid guid, string fileName, FileRole role)
        {
            project.GetSourceLanguageFiles();
            log.Info("Changing role of file to translatable (Guid:" + guid + ")");
            var fileGuids = new Guid[] { guid };
            try
            {
                project.SetFileRole(fileGuids, role);
            }
            catch (System.InvalidCastException e)
            {
                string message = string.Format("File {0} ( Guid: {1} ) is not accepted by SDL Trados Studio", fileName, guid);
                log.Error(message, e);
                // The cast exception is logged with its stack but not passed into the
                // InternalException, so callers only get the file name and id.
                throw new InternalException(message);
            }
        }
    }
}
