/*
 * Drives a complete firmware programming session through the bootloader command set on both links,
 * with canned replies for every step. The access key returned by StartProgramming is fed into
 * ProgramPage and EndProgramming, so those requests carry 48879 only because of the start reply.
 * Exit is tried first without a reply and only then with one.
 */
using CmdSetApi.Bootloader;
using Xunit;

namespace CmdSetApi.Tests
{
    public class BootloaderTests : JobTests
    {
        public BootloaderTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void ProgramsFirmware(string link)
        {
            Use(link);
            // 3735928559 here and 3405691582 below both exceed Int32.MaxValue, so they check that
            // SpecialKey and rCRCResult are read as unsigned.
            Board.Replies[11] = new[] { "16384", "245760" };
            // Status byte 5 is binary 0101: Flashunlocked and Keepinboot set, Flasherror and
            // Flashinprogress clear.
            Board.Replies[4] = new[] { "3735928559", "5", "1" };
            Board.Replies[13] = new[] { "1", "48879" };
            Board.Replies[6] = new[] { "1" };
            Board.Replies[7] = new[] { "1" };
            Board.Replies[9] = new[] { "1" };
            Board.Replies[10] = new[] { "3405691582" };
            BootloaderCmdSetApi api = IsSerial ? new BootloaderCmdSetApi(FinalAddress, BoardType, F.Serial) : new BootloaderCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            GetBootloaderInfoResp info;
            Assert.True(api.GetBootloaderInfo(out info, out errorMsg), errorMsg);
            Assert.Equal(new[] { 16384u, 245760u }, new[] { info.FlashAppStart, info.FlashLen });

            GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(3735928559u, status.SpecialKey);
            Assert.Equal(new[] { true, false, true, false },
                new[] { status.StatusByte.Flashunlocked, status.StatusByte.Flasherror, status.StatusByte.Keepinboot, status.StatusByte.Flashinprogress });
            Assert.Equal(1, status.BootType);

            StartProgrammingResp start;
            Assert.True(api.StartProgramming(16384, 512, out start, out errorMsg), errorMsg);
            AssertSent(13, "16384", "512");
            Assert.Equal(1, start.CommandResult);
            Assert.Equal(48879u, start.AccessKey);

            ProgramPageResp page;
            Assert.True(api.ProgramPage(start.AccessKey, 16384, new byte[] { 0x0A, 0xFF, 0x10, 0x00 }, out page, out errorMsg), errorMsg);
            // Page data goes out as hex; over serial it is prefixed by the length of that hex
            // text, 8 characters for the four bytes.
            AssertSent(6, "48879", "16384", IsSerial ? "8 0AFF1000" : "0AFF1000");
            Assert.Equal(1, page.CommandResult);

            EndProgrammingResp end;
            Assert.True(api.EndProgramming(start.AccessKey, out end, out errorMsg), errorMsg);
            AssertSent(7, "48879");
            Assert.Equal(1, end.CommandResult);

            StartCRCResp crcStart;
            Assert.True(api.StartCRC(16384, 512, out crcStart, out errorMsg), errorMsg);
            AssertSent(9, "16384", "512");
            Assert.Equal(1, crcStart.CommandResult);
            GetCRCResultResp crc;
            Assert.True(api.GetCRCResult(out crc, out errorMsg), errorMsg);
            Assert.Equal(3405691582u, crc.rCRCResult);

            ExitResp exit;
            // Exit (command 5) has no reply yet, so it must fail; once the reply is set the same
            // call succeeds.
            AssertRefused(api.Exit(out exit, out errorMsg), errorMsg);
            Board.Replies[5] = new[] { "1" };
            Assert.True(api.Exit(out exit, out errorMsg), errorMsg);
            AssertSent(5);
            Assert.Equal(1, exit.CommandResult);
        }
    }
}
