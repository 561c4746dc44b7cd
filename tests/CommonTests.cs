/*
 * Tests several helpers: room-number checking, digit-wise Roman conversion, IP range checking,
 * GB2312 text writing and picking an encoding from a file's leading bytes. Each test builds its
 * own input and files, and the tests share only the GB2312 encoding.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Smis.Core.Tests
{
    /// <summary>
    /// 房号、罗马数字、IP段与txt文件的测试
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Written files are read back with this encoding, and it is also the default handed to
        /// GetEncoding.
        /// </summary>
        private static readonly Encoding gb2312 = Encoding.GetEncoding("GB2312");

        [Fact]
        public void IsJYAcceptsBuildingAndRoom()
        {
            Assert.True(CheckJY.isJY("3/201"));
        }

        /// <summary>
        /// The rejected forms are a room with no slash, an empty building part, a non-digit
        /// building and more than one slash.
        /// </summary>
        [Theory]
        [InlineData("3201")]
        [InlineData("/201")]
        [InlineData("A/201")]
        [InlineData("3/2/01")]
        public void IsJYRejectsMalformedRoomNumbers(string room)
        {
            Assert.False(CheckJY.isJY(room));
        }

        [Fact]
        public void ConvertNumToRomaConvertsDigitByDigit()
        {
            // Each digit is converted on its own and the pieces are concatenated, so the result is
            // not the numeral for the whole number.
            Assert.Equal("IIXXIV", ConvertCB.ConvertNumToRoma("1904"));
        }

        [Fact]
        public void IsInIPSectionChecksEachPart()
        {
            IPSection section = new IPSection();
            Assert.True(section.IsInIPSection("192.168.1.50", "192.168.1.10", "192.168.1.100"));
            Assert.False(section.IsInIPSection("192.168.1.101", "192.168.1.10", "192.168.1.100"));
            Assert.False(section.IsInIPSection("192.168.0.50", "192.168.1.10", "192.168.1.100"));
            // The last part, 200, exceeds the upper bound's 50 yet passes because the third part,
            // 1, lies strictly between 0 and 2. Parts are therefore expected to be compared in
            // order, not each against its own range.
            Assert.True(section.IsInIPSection("10.0.1.200", "10.0.0.100", "10.0.2.50"));
            Assert.False(section.IsInIPSection("10.0.2.51", "10.0.0.100", "10.0.2.50"));
            Assert.False(section.IsInIPSection("192.168", "192.168.1.10", "192.168.1.100"));
        }

        [Fact]
        public void TxtWriteAppendsOrReplacesInGB2312()
        {
            // The trailing separator is needed because the file path is formed below by plain
            // concatenation.
            string dir = Path.Combine(Directory.GetCurrentDirectory(), "txt") + Path.DirectorySeparatorChar;
            string file = dir + "data.txt";
            // Deleting first makes the two appends start from an empty file.
            if (File.Exists(file)) File.Delete(file);
            TxtConsole txt = new TxtConsole();

            // A false last argument appends the lines, while true replaces the whole content.
            txt.TxtWrite(new List<string> { "第一行" }, "data.txt", dir, false);
            txt.TxtWrite(new List<string> { "第二行" }, "data.txt", dir, false);
            Assert.Equal(new[] { "第一行", "第二行" }, File.ReadAllLines(file, gb2312));

            txt.TxtWrite(new List<string> { "新内容" }, "data.txt", dir, true);
            Assert.Equal(new[] { "新内容" }, File.ReadAllLines(file, gb2312));
        }

        [Fact]
        public void GetEncodingReadsByteOrderMarkElseDefault()
        {
            File.WriteAllBytes("utf8.txt", new byte[] { 0xEF, 0xBB, 0xBF, 0x41 });
            File.WriteAllBytes("unicode.txt", new byte[] { 0xFF, 0xFE, 0x41, 0x00 });
            File.WriteAllBytes("bigendian.txt", new byte[] { 0xFE, 0xFF, 0x00, 0x41 });
            // This file has no byte order mark, so the passed default must come back.
            File.WriteAllBytes("plain.txt", gb2312.GetBytes("房号"));

            Assert.Equal(Encoding.UTF8, TxtFileEncoding.GetEncoding("utf8.txt", gb2312));
            Assert.Equal(Encoding.Unicode, TxtFileEncoding.GetEncoding("unicode.txt", gb2312));
            Assert.Equal(Encoding.BigEndianUnicode, TxtFileEncoding.GetEncoding("bigendian.txt", gb2312));
            Assert.Equal(gb2312, TxtFileEncoding.GetEncoding("plain.txt", gb2312));
        }
    }
}
