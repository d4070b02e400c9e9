/*
 * Writes a temporary file three ways and checks the handler on each. The signed content verifies,
 * a one-letter change makes VerifySignature throw, and content without a signature comment makes
 * IsSignatureValid return false.
 */
using System.IO;
using Intuit.Dalvevik.Map.Security;
using Xunit;

namespace Client.Tests.Map
{
    public class FileSignatureHandlerTests
    {
        // Signed with Intuit.Dalvevik.Map/tools/sign.py.
        private const string Content = "<configuration />\n";
        private const string Signature = "<!--Signature:701af4f669878c42ca3c6105a878a3e3285716c5d0e71aabd42f0dde0a0e1093-->";

        [Fact]
        public void SignedFile_Passes_ChangedOrUnsignedFileFails()
        {
            FileSignatureHandler handler = new FileSignatureHandler();
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, Content + Signature);
                handler.VerifySignature(file);

                // Changing the case of a single letter is enough to fail the check, so the
                // signature is sensitive to case in the content.
                File.WriteAllText(file, Content.Replace("configuration", "configuratioN") + Signature);
                Assert.Throws<InvalidSignatureException>(() => handler.VerifySignature(file));

                File.WriteAllText(file, Content);
                Assert.False(handler.IsSignatureValid(file));
            }
            finally
            {
                // The finally block removes the temporary file even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
