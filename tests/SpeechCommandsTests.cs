/*
 * Checks the shared phrase helpers on their own: command and highlight phrases must match exactly,
 * giving the toolbar tag or an empty one, text commands match after trimming, and FirstCharToUpper
 * capitalises only the first character and refuses null or empty input.
 */
using System;
using TalkAndType;
using Xunit;

namespace TalkAndType.Tests
{
    // Mono has no PresentationFramework, so nothing here reaches a method that names
    // System.Windows.Application (GetCurrentLanguage, IsPunctuationCommand, the view model).
    public class SpeechCommandsTests
    {
        [Theory]
        [InlineData("open spelling", "Spell")]
        [InlineData("yellow highlighter", "Highlight Yellow")]
        [InlineData("highlight yellow", "Highlight Yellow")]
        public void CommandOrHighlightGivesTheToolbarTag(string phrase, string tag)
        {
            string keyword;
            Assert.True(SpeechCommands.IsCommandOrHighlight(phrase, out keyword));
            Assert.Equal(tag, keyword);
        }

        /// <summary>
        /// Extra words, a missing word or a doubled space all fail, so the match is on the whole
        /// phrase as written.
        /// </summary>
        [Theory]
        [InlineData("spelling")]
        [InlineData("open spelling now")]
        [InlineData("open  spelling")]
        [InlineData("open read the web")]
        [InlineData("highlight yellow please")]
        public void CommandOrHighlightNeedsTheExactPhrase(string phrase)
        {
            string keyword;
            Assert.False(SpeechCommands.IsCommandOrHighlight(phrase, out keyword));
            // A failed match still sets the tag, to "" rather than null.
            Assert.Equal("", keyword);
        }

        [Fact]
        public void TextCommandIsTheWholeTrimmedPhrase()
        {
            Assert.True(" Delete This ".IsTextCommand());
            Assert.False("delete this word".IsTextCommand());
        }

        [Fact]
        public void FirstCharToUpperKeepsTheRestAndRefusesNullOrEmpty()
        {
            Assert.Equal("How are you", "how are you".FirstCharToUpper());
            Assert.Throws<ArgumentNullException>(() => ((string)null).FirstCharToUpper());
            // Assert.Throws checks the exact type, so empty input must throw ArgumentException
            // itself, not ArgumentNullException.
            Assert.Throws<ArgumentException>(() => "".FirstCharToUpper());
        }
    }
}
