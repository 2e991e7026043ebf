/*
 * Checks the layout helpers of PrintingService one at a time: padding a segment to its column
 * width by alignment, merging columns line by line into sentences, wrapping text at a width, and
 * building a blank column.
 */
using SocketListner.Core.Models;
using SocketListner.Core.Services;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SocketListner.Tests
{
    public class EscPosLayoutTests
    {
        /// <summary>
        /// Builds a StringSegment whose textLength equals the length of its text.
        /// </summary>
        private static StringSegment Segment(string text)
        {
            return new StringSegment() { text = text, textLength = text.Length };
        }

        /// <summary>
        /// Gives one column its lines as segments, with segmentsCount equal to the number of lines.
        /// </summary>
        private static ColumnSegments Column(params string[] lines)
        {
            return new ColumnSegments() { segments = lines.Select(Segment).ToList(), segmentsCount = lines.Length };
        }

        /// <summary>
        /// Center puts the smaller half of the padding on the left. For "ab" in 7 there are 5
        /// spaces: 2 before and 3 after. For "abcd" in 5 there is 1 space, so 0 before and 1 after.
        /// </summary>
        [Theory]
        [InlineData(TextAlignment.Left, "ab", 5, "ab   ")]
        [InlineData(TextAlignment.Right, "ab", 5, "   ab")]
        [InlineData(TextAlignment.Center, "ab", 6, "  ab  ")]
        [InlineData(TextAlignment.Center, "ab", 7, "  ab   ")]
        [InlineData(TextAlignment.Center, "abcd", 5, "abcd ")]
        public void AddNecesarrySpaces_FillsTheColumnWidth(TextAlignment alignment, string text, int width, string expected)
        {
            var segment = PrintingService.AddNecesarrySpaces(new List<StringSegment>() { Segment(text) }, width, alignment).Single();
            Assert.Equal(expected, segment.text);
            // The padded segment's textLength must become the width as well, not stay at the
            // text's length.
            Assert.Equal(width, segment.textLength);
        }

        [Fact]
        public void CreateSentences_MergesColumnsIntoLines_PaddingAColumnWithFewerLines()
        {
            // Each column is padded to its widest line and followed by one space. A column with no
            // line at that row becomes spaces: the second line is 3 spaces, "fgh ", then 3 spaces,
            // 10 characters like the first.
            var sentences = PrintingService.CreateSentences(new List<ColumnSegments>() { Column("ab"), Column("cde", "fgh"), Column("ij") });
            Assert.Equal(new[] { "ab cde ij ", "   fgh    " }, sentences);
        }

        [Fact]
        public void WordWrap_BreaksAtSpaces_AndSplitsAWordWithout()
        {
            // At width 8, "one two" (7 characters) fits but adding " three" does not. "abcdef" has
            // no space, so it is cut at 4.
            Assert.Equal(new[] { "one two", "three" }, PrintingService.WordWrap("one two three", 8).Select(s => s.text));
            Assert.Equal(new[] { "abcd", "ef" }, PrintingService.WordWrap("abcdef", 4).Select(s => s.text));
        }

        [Fact]
        public void CreateEmptyColumn_IsTheColumnWidthOfSpaces()
        {
            Assert.Equal("   ", PrintingService.CreateEmptyColumn(3));
        }
    }
}
