/*
 * Checks that Utilities.Encrypt turns a Tokens document into Base64 text that hides it, and that
 * Decrypt with the same phrase returns it unchanged.
 */
using System;
using AmazonDesktopScraper;
using Xunit;

namespace AmazonDesktopScraper.Tests
{
    public class UtilitiesTests
    {
        private const string Tokens = "<Tokens><Token field=\"Section\"><![CDATA[<h1>(?<Title>[^<]+)]]></Token></Tokens>";

        [Fact]
        public void SavedTokensComeBackUnderTheSamePhrase()
        {
            string saved = Utilities.Encrypt(Tokens, "phrase one");

            Assert.DoesNotContain("Tokens", saved);
            Assert.Equal(Tokens, Utilities.Decrypt(saved, "phrase one"));
        }

        [Fact]
        public void WrongPhraseOrForeignTextGivesEmpty()
        {
            string saved = Utilities.Encrypt(Tokens, "phrase one");
            byte[] altered = Convert.FromBase64String(saved);
            // Flipping one bit of the encrypted bytes must make Decrypt fail.
            altered[40] ^= 1;

            // A wrong phrase, altered bytes and text that isn't Base64 each give an empty string
            // instead of an exception.
            Assert.Equal(string.Empty, Utilities.Decrypt(saved, "phrase two"));
            Assert.Equal(string.Empty, Utilities.Decrypt(Convert.ToBase64String(altered), "phrase one"));
            Assert.Equal(string.Empty, Utilities.Decrypt("not base64 at all", "phrase one"));
        }
    }
}
