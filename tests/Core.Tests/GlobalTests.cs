/*
 * Checks that ApplicationContext is one instance with two distinct tokens, and that ProcessMutex
 * notices when another holder owns a mutex named after the program.
 */
using System;
using System.Threading;
using Core.Global;
using Xunit;

namespace Core.Tests
{
    public class GlobalTests
    {
        [Fact]
        public void ApplicationContext_IsOneInstance_WithTwoDifferentTokens()
        {
            Assert.Same(ApplicationContext.Instance, ApplicationContext.Instance);
            Assert.NotEqual(ApplicationContext.Instance.LogoutToken, ApplicationContext.Instance.PanelMsgToken);
        }

        [Fact]
        public void CheckProcessRunning_SeesAnotherHolderOfTheProgramsName_AndDisPoseMutexFreesTheName()
        {
            // Nobody else holds the name yet, so the check is false; the release frees the name
            // for the mutex below.
            Assert.False(ProcessMutex.Instance.CheckProcessRunning());
            ProcessMutex.Instance.DisPoseMutex();

            using (var other = new Mutex(true, AppDomain.CurrentDomain.FriendlyName, out bool createdNew))
            {
                Assert.True(createdNew);
                // createdNew proves the name was free before, so a true result here can only come
                // from the other holder.
                Assert.True(ProcessMutex.Instance.CheckProcessRunning());
                ProcessMutex.Instance.DisPoseMutex();
                // The other mutex was created owned, so it is released before being disposed.
                other.ReleaseMutex();
            }
        }
    }
}
