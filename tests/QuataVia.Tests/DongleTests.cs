/*
 * Checks the static Dongle calls when the Aladdin.HASP layer reports NoKeyAttached. Each call must
 * return its empty or default result and pass that status through as an int. The last test creates
 * a Dongle instance and checks that its status-change event stays quiet while nothing changes.
 */
using System.Threading;
using Aladdin.HASP;
using QuataVia.Dongle;
using Xunit;

namespace QuataVia.Tests
{
    /// <summary>
    /// The dongle's jobs with the stand-in in place of the device: no key is attached.
    /// </summary>
    public class DongleTests
    {
        /// <summary>
        /// The expected status of every test, as the int that the Dongle methods report.
        /// </summary>
        private const int NoKeyAttached = (int)HaspStatus.NoKeyAttached;

        [Fact]
        public void GetAccessibleKeys_NoKeyAttached_GivesNoKeyAndTheStatus()
        {
            KeyInfo[] keys = QuataVia.Dongle.Dongle.GetAccessibleKeys(out int status);

            Assert.Empty(keys);
            Assert.Equal(NoKeyAttached, status);
        }

        [Fact]
        public void IsLicensed_NoKeyAttached_IsFalseWithTheStatus()
        {
            Assert.False(QuataVia.Dongle.Dongle.IsLicensed(13001, out int status));
            Assert.Equal(NoKeyAttached, status);
        }

        [Fact]
        public void GetMemoryDataUInt_NoKeyAttached_GivesTheDefaultWithTheStatus()
        {
            // 13001 is the default BMS feature id from ValtabexBmsDongle.Feature.
            uint value = QuataVia.Dongle.Dongle.GetMemoryDataUInt(QuataVia.Dongle.Dongle.Files.Bms_CommonDatapoints, 13001, out int status);

            Assert.Equal(0u, value);
            Assert.Equal(NoKeyAttached, status);
        }

        [Fact]
        public void GetC2VData_NoKeyAttached_GivesNoDataAndTheStatus()
        {
            Assert.Null(QuataVia.Dongle.Dongle.GetC2VData(out int status));
            Assert.Equal(NoKeyAttached, status);
        }

        [Fact]
        public void WriteV2C_NoKeyAttached_ReportsTheStatus()
        {
            QuataVia.Dongle.Dongle.WriteV2C("<v2c/>", out int status);

            Assert.Equal(NoKeyAttached, status);
        }

        [Fact]
        public void OnDongleStatusChange_StateUnchanged_IsNotRaised()
        {
            var dongle = new QuataVia.Dongle.Dongle();
            int raised = 0;
            // Interlocked is used because the handler may run on a thread other than the test's.
            dongle.OnDongleStatusChange += sender => Interlocked.Increment(ref raised);

            // The wait lets any event the instance would raise arrive before the count is checked.
            Thread.Sleep(1500);

            Assert.Equal(0, raised);
        }
    }
}
