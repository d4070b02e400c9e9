/*
 * Checks the platform helpers: setting the platform version string, creating instances by name and
 * by type, and password-derived keys and password rules. It also covers URL encoding, running a
 * thread, version parsing, unique id equality and a default exception message.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Xunit;

namespace Client.Tests.Portability
{
    public class Greeter
    {
        public string Greeting = "hi";
    }

    public class PlatformTests
    {
        private class Counter : ISpcfRunnable
        {
            /// <summary>
            /// Run increments this field, so the test can count how many times the thread ran it.
            /// </summary>
            public int Runs;
            public void Run() { Runs++; }
        }

        [Fact]
        public void RunningAsPlatformVersionCanBeSetTo20()
        {
            // The program's first call (006); the old framework's registry keys are absent here.
            SpcfSystem.RunningAsPlatformVersionString = "2.0";
            Assert.Equal("2.0", SpcfSystem.RunningAsPlatformVersionString);
        }

        [Fact]
        public void ReflectionCreatesNamedAndTypedInstances()
        {
            // The assembly name and the full type name are passed separately, and the result must
            // be a Greeter with its default greeting.
            object named = SpcfClass.CreateInstanceFromName("Client.Tests", "Client.Tests.Portability.Greeter");
            Assert.Equal("hi", ((Greeter)named).Greeting);
            object typed = SpcfClass.CreateInstance(typeof(Greeter)).CreateInstanceOfEncapsulatedClass(new object[0], new Type[0]);
            Assert.IsType<Greeter>(typed);
        }

        [Fact]
        public void PasswordDerivedKeyIsRepeatableAndChecksQuality()
        {
            SpcfKeySpec spec = SpcfKeySpec.CreateInstance();
            spec.Password = "Tr0ub4dor&3x";
            spec.Salt = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] first = SpcfPasswordDerivedKey.CreateInstance().GetDerivedKey(spec).Key;
            byte[] second = SpcfPasswordDerivedKey.CreateInstance().GetDerivedKey(spec).Key;
            Assert.Equal(first, second);
            // The derived key is 16 bytes long, and the same password and salt give the same key
            // on each call.
            Assert.Equal(16, first.Length);

            spec.Password = "weak";
            // A weak password is rejected with PASSWORD_INVALID instead of yielding a key.
            SpcfSecurityException e = Assert.Throws<SpcfSecurityException>(() => SpcfPasswordDerivedKey.CreateInstance().GetDerivedKey(spec));
            Assert.Equal(SpcfPortabilityErrorEnum.PASSWORD_INVALID.Id, e.ErrorId);
        }

        [Fact]
        public void PasswordQualityNamesTheBrokenRule()
        {
            SpcfPasswordQualityValidator validator = SpcfPasswordQualityValidator.CreateInstance();
            SpcfPasswordQualitySpec spec = SpcfIndustryBestPracticePasswordQualitySpec.CreateInstance();
            validator.ValidatePassword("Tr0ub4dor&3x", spec);
            // "Ab1&" has an upper-case letter, a lower-case letter, a digit and a symbol, but it
            // is too short.
            Assert.Equal(SpcfPortabilityErrorEnum.PASSWORD_TOO_SHORT.Id,
                Assert.Throws<SpcfSecurityException>(() => validator.ValidatePassword("Ab1&", spec)).ErrorId);
            // Dropping the & leaves no symbol, so the reported rule is the one about symbols.
            Assert.Equal(SpcfPortabilityErrorEnum.PASSWORD_FEW_SYMBOLS.Id,
                Assert.Throws<SpcfSecurityException>(() => validator.ValidatePassword("Tr0ub4dor3x", spec)).ErrorId);
            // Doubling the b adds a run of repeated characters while every other rule stays met.
            Assert.Equal(SpcfPortabilityErrorEnum.PASSWORD_REPEATED_CHARS.Id,
                Assert.Throws<SpcfSecurityException>(() => validator.ValidatePassword("Tr0ubb4dor&3x", spec)).ErrorId);
        }

        [Fact]
        public void UrlEncodeDecodeRoundTrip()
        {
            // Spaces become plus signs, reserved characters are percent-escaped, and é is encoded
            // as its two UTF-8 bytes. The case of the hex digits is ignored.
            Assert.Equal("a+b%26c%3D%C3%A9", SpcfURLEncoder.Encode("a b&c=\u00e9"), ignoreCase: true);
            Assert.Equal("a b&c=\u00e9", SpcfURLDecoder.Decode("a+b%26c%3D%C3%A9"));
        }

        [Fact]
        public void ThreadRunsRunnable()
        {
            Counter counter = new Counter();
            SpcfThread thread = SpcfThread.CreateInstance(counter);
            thread.Start();
            // Join must return true within its bound of 10000, and Run must have been called
            // exactly once.
            Assert.True(thread.Join(10000));
            Assert.Equal(1, counter.Runs);
        }

        [Fact]
        public void VersionPartsAndUniqueIdEquality()
        {
            SpcfVersion version = SpcfVersion.CreateInstance("2.0.1.3");
            Assert.Equal("2", version.Major);
            Assert.Equal("2.0", version.MajorAndMinor);
            Assert.Equal("3", version.Patch);

            SpcfUniqueId id = SpcfUniqueId.CreateInstance(true);
            Assert.NotEqual(id, SpcfUniqueId.CreateInstance(true));
            // The id's standard string, upper-cased and wrapped in braces, parses back to an equal
            // id with the same hash code. This shows that parsing ignores case and braces.
            SpcfUniqueId same = SpcfUniqueId.CreateInstance("{" + id.StandardFormatString.ToUpper() + "}");
            Assert.Equal(id, same);
            Assert.Equal(id.GetHashCode(), same.GetHashCode());
        }

        [Fact]
        public void ExceptionsCarryTheirDefaultMessages()
        {
            Assert.Equal("The operation is not supported.", new SpcfUnsupportedOperationException().Message);
        }
    }
}
