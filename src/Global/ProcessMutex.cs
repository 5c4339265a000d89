using Core.Language;
using System;

namespace Core.Global
{
    /// <summary>
    /// Class <c>ProcessMutex</c> handles creating a mutex for a process and checking if that process is already running
    /// </summary>
    public class ProcessMutex
    {
         String mutexName;
        /// <summary>
        /// A named Mutex is visible to other processes in the same session, or system-wide with a
        /// Global\ prefix, which lets a second launch see the first. Ownership is per thread:
        /// ReleaseMutex from another thread throws. A process that exits while holding the mutex
        /// leaves the next waiter an AbandonedMutexException.
        /// </summary>
        System.Threading.Mutex mutex;

        //Singleton method
        private static ProcessMutex processMutex;
        /// <summary>
        /// Singleton with a private constructor, so the process works with a single mutex object.
        /// </summary>
        public static ProcessMutex Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (processMutex == null)
                {
                    processMutex = new ProcessMutex();
                }
                return processMutex;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProcessMutex()
        {
            mutexName = AppDomain.CurrentDomain.FriendlyName;
        }

        private bool hx;

        /// <summary>
        /// Property <c>IsRunning</c> determines if the process is already launched or not
        /// </summary>
        protected bool IsRunning
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return hx;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                hx = value;
            }
        }

        /// <summary>
        /// Method <c>CheckProcessRunning</c> determines if the process is already launched or not
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckProcessRunning()
        {
            bool createdNew;
            mutex = new System.Threading.Mutex(true, mutexName, out createdNew);
            IsRunning = !createdNew;
            return IsRunning;
        }

        /// <summary>
        /// Method <c>DisPoseMutex</c> disposes the process mutex
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DisPoseMutex()
        {
            if (mutex != null)
            {
                if (!IsRunning)
                {
                    mutex.ReleaseMutex();
                }
                mutex.Dispose();
                mutex = null;
            }
        }

    }
}
