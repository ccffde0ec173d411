/*
 * Provides named cross-process locks on resource strings. Each name is mapped to a named system
 * Mutex, which is created on first use and cached in the singleton's dictionary. A caller waits up
 * to a timeout, ten seconds by default, and each acquired name is recorded in the thread-static
 * RequestContext. ReleaseResources can therefore later free every lock this thread holds. Several
 * names are sorted before they are taken, so callers acquire them in one shared order. A Mutex is
 * owned by a thread, so a lock must be released on the thread that took it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using log4net;
using Galvitec.TradosIntegration.Core.Exposition.Logs;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;

namespace Galvitec.TradosIntegration.Core.Exposition.Concurrency
{
    public class GlobalNotInterpreterLock
    {

        /// <summary>
        /// Default wait used by the overloads that take no timeout.
        /// </summary>
        static TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private static readonly GlobalNotInterpreterLock instance = new GlobalNotInterpreterLock();
        static ILog log = LogManager.GetLogger(typeof(GlobalNotInterpreterLock));

        private GlobalNotInterpreterLock()
        {
        }

        public static GlobalNotInterpreterLock Instance
        {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Keyed by the raw resource name and guarded by lock(this), so each name always reuses the
        /// same Mutex object within this process.
        /// </summary>
        private Dictionary<string, Mutex> MutexForString = new Dictionary<string, Mutex>();

        /// <summary>
        /// Lookup and creation happen under one lock, so two threads cannot both miss and then both
        /// call Add, which would throw on the duplicate key.
        /// </summary>
        private Mutex GetMutexForResource(string resource)
        {
            ValidateResourceName(resource);

            lock (this)
            {
                try
                {
                    return MutexForString[resource];
                }
                catch (KeyNotFoundException)
                {
                    // The system name removes backslashes, colons and spaces, e.g. "C:\Projects\My
                    // Job" becomes "CProjectsMyJob". Other processes that use the same normalized
                    // name share this mutex, and so do two raw names that normalize alike.
                    Mutex mutex = new Mutex(false, normalizeMutexName(resource));
                    MutexForString.Add(resource, mutex);
                    return mutex;
                }
            }
        }

        private string normalizeMutexName(string name) {
            return name.Replace("\\", "").Replace(":", "").Replace(" ", "");
        }

        private void LockResourceInternal(string resource, TimeSpan timeout)
        {
            var mutex = GetMutexForResource(resource);
            log.Debug("Locking resource: " + resource);
            try
            {
                // On timeout nothing is recorded in RequestContext, and the exception leaves any
                // locks taken earlier in the same LockResources call held.
                if (!mutex.WaitOne(timeout))
                {
                    throw new InternalException("Timeout on lock " + resource + ". Probably Trados is busy, please try this action later.");
                }
            }
            catch (AbandonedMutexException)
            {
                // When a mutex is abandoned, WaitOne still gives ownership to this thread, so
                // falling through to record the lock matches the real state.
                log.Warn("AbandonedMutexException catched while trying to lock on " + resource + ". Ignoring");
            }

            RequestContext.MarkResourceAsLocked(resource);
        }

        /// <summary>
        /// ReleaseMutex throws if the calling thread does not own the mutex; the RequestContext
        /// entry is removed only after a successful release.
        /// </summary>
        public void ReleaseResource(string resource)
        {
            log.Debug("Releasing lock: " + resource);
            GetMutexForResource(resource).ReleaseMutex();
            RequestContext.ReleaseResource(resource);
        }

        public bool TryLockResource(string resource)
        {
            // A zero wait tests the mutex without blocking; on success the mutex is owned and
            // recorded just as in LockResourceInternal.
            if (GetMutexForResource(resource).WaitOne(0))
            {
                RequestContext.MarkResourceAsLocked(resource);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lock collection of resources.
        /// 
        /// This method sorts the collection in order to prevent deadlocks
        /// </summary>
        public void LockResources(string[] resources)
        {
            LockResources(resources, Timeout);
        }

        /// <summary>
        /// Same as <see cref="LockResources(string[])"/>, but with timeout.
        /// </summary>
        public void LockResources(string[] resources, TimeSpan timeout)
        {
            // Sorts the caller's array in place, e.g. {"b","a"} locks "a" then "b", so two callers
            // that need both names never hold them in opposite order.
            Array.Sort(resources);
            foreach (string resource in resources)
            {
                LockResourceInternal(resource, timeout);
            }
        }



        /// <summary>
        /// Lock single resource.
        /// </summary>
        public void LockResource(String resource)
        {
            LockResource(resource, Timeout);
        }

        /// <summary>
        /// Same as <see cref="LockResource(String)"/> but with timeout value.
        /// </summary>
        public void LockResource(String resource, TimeSpan timeout)
        {
            // A single name goes through the same path, including validation, the timeout and the
            // recording of the lock.
            LockResources(new string[] { resource }, timeout);
        }

        public void ReleaseResources()
        {
            // GetLockedResources returns a copy, so ReleaseResource can remove entries from the
            // set while this loop runs.
            foreach (string resource in RequestContext.GetLockedResources())
            {
                ReleaseResource(resource);
            }
        }

        private void ValidateResourceName(string resource)
        {
            // Rejects null, empty, whitespace-only and "/" names before any mutex is created.
            if (string.IsNullOrWhiteSpace(resource) || resource.Equals("/"))
            {
                throw new InternalException("Invalid lock request. Cannot lock general resource: " + ((resource == null) ? "<null>" : resource));
            }
        }
    }
}
