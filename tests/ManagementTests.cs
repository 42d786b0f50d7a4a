/*
 * Checks that the mode helpers map known text and numbers to their modes and send anything unknown
 * to a fixed fallback.
 */
using Alvotor.AppCtrl.Passkey.Management;
using Xunit;

namespace Alvotor.AppCtrl.Passkey.Tests
{
    /// <summary>
    /// Tests of the helpers that turn text and numbers into modes.
    /// </summary>
    public class ManagementTests
    {
        [Fact]
        public void BDRegionComesFromTextOrNumber()
        {
            // Text is matched without regard to case, so "ask", "c" and "B" all map.
            Assert.Equal(BDRegionMode.Ask, BDRegionModeHelper.FromString("ask"));
            Assert.Equal(BDRegionMode.B, BDRegionModeHelper.FromString("B"));
            Assert.Equal(BDRegionMode.C, BDRegionModeHelper.FromString("c"));
            Assert.Equal(BDRegionMode.A, BDRegionModeHelper.FromString("A"));
            Assert.Equal(BDRegionMode.Ask, BDRegionModeHelper.FromInt(0));
            Assert.Equal(BDRegionMode.C, BDRegionModeHelper.FromInt(3));
        }

        [Fact]
        public void UnknownValuesFallBack()
        {
            // Fallbacks differ per helper: BD gives A, DVD region gives Region1 since only 0 to 8
            // are cast, path player gives Disabled and hybrid layer gives DVD.
            Assert.Equal(BDRegionMode.A, BDRegionModeHelper.FromString("Z"));
            Assert.Equal(BDRegionMode.A, BDRegionModeHelper.FromInt(4));
            Assert.Equal(DVDRegionMode.Region1, DVDRegionModeHelper.FromInt(9));
            Assert.Equal(DVDPathPlayerMode.Disabled, DVDPathPlayerModeHelper.FromInt(3));
            Assert.Equal(HybridDiscLayer.DVD, HybridDiscLayerHelper.FromInt(3));
        }
    }
}
