/*
 * Parses URL text, or builds a URL from protocol, host, port and file, into separate fields that
 * the overriding properties return and ToString joins again. The parsing constructor cuts the text
 * in a fixed order: the fragment after '#' first, then the protocol before the first ':', then an
 * authority after "//", and finally the query after '?'. The parsing helpers fill the shared
 * fields as a side effect and run only during construction, so each instance is fixed once built.
 * SetProtocol's table decides which protocols are accepted and what DefaultPort reports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Net;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
    /// <summary>
    /// A URL split into its parts the way java.net.URL does it: protocol ":" ["//" authority] path
    /// ["?" query] ["#" ref], where the authority is [userInfo "@"] host [":" port]. The text is
    /// kept as given (nothing is escaped or normalized). Absent parts are null, except the path,
    /// which is empty, and the port, which is -1. Only the protocols with a known default port
    /// are accepted; any other, a missing protocol or a bad port throws
    /// SpcfMalformedURLException.
    /// </summary>
    public class SpcfURLImpl : SpcfURL
    {
        /// <summary>
        /// Keys are lower-case protocol names. Being a key is what makes a protocol acceptable, and
        /// -1 marks a protocol with no default port.
        /// </summary>
        private static readonly Dictionary<string, int> sDefaultPorts = new Dictionary<string, int>();

        static SpcfURLImpl()
        {
            sDefaultPorts.Add("http", 80);
            sDefaultPorts.Add("https", 443);
            sDefaultPorts.Add("ftp", 21);
            sDefaultPorts.Add("file", -1);
            sDefaultPorts.Add("jar", -1);
            sDefaultPorts.Add("mailto", -1);
        }

        private string mProtocol;
        private string mAuthority;
        private string mUserInfo;
        private string mHost;
        /// <summary>
        /// Stays -1 unless a port is given to the four-argument constructor or digits follow the
        /// port colon of a parsed authority.
        /// </summary>
        private int mPort = -1;
        private string mPath = "";
        private string mQuery;
        private string mRef;

        #region Constructors

        public SpcfURLImpl(string spec)
        {
            SpcfParamValidator.CheckIsNotNull(spec, "spec");
            string rest = spec.Trim();
            rest = SplitRef(rest);

            int colon = rest.IndexOf(':');
            if (colon <= 0 || !IsProtocolName(rest.Substring(0, colon)))
            {
                throw new SpcfMalformedURLException("no protocol: " + spec);
            }
            SetProtocol(rest.Substring(0, colon));
            rest = rest.Substring(colon + 1);

            // Without "//" no authority is parsed and the host stays null; "mailto:a@b" gives the
            // path "a@b".
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                rest = rest.Substring(2);
                int end = rest.IndexOfAny(new char[] { '/', '?' });
                if (end < 0)
                {
                    end = rest.Length;
                }
                SetAuthority(rest.Substring(0, end));
                rest = rest.Substring(end);
            }
            SetFile(rest);
        }

        public SpcfURLImpl(string protocol, string host, string file)
            : this(protocol, host, -1, file)
        {
        }

        public SpcfURLImpl(string protocol, string host, int port, string file)
        {
            SpcfParamValidator.CheckIsNotNull(protocol, "protocol");
            SpcfParamValidator.CheckIsNotNull(file, "file");
            // -1 means no port; larger values are kept as given, with no upper bound.
            if (port < -1)
            {
                throw new SpcfMalformedURLException("Invalid port number: " + port);
            }
            SetProtocol(protocol);
            mHost = host;
            mPort = port;
            if (host != null)
            {
                // User info stays null here, and the host text is not split any further. Host "h"
                // with port 8080 gives "h:8080".
                mAuthority = port == -1 ? host : host + ":" + port.ToString(CultureInfo.InvariantCulture);
            }
            // The ref is split before the query, as in the parsing constructor: "a?b#c" gives path
            // "a", query "b" and ref "c".
            SetFile(SplitRef(file));
        }

        #endregion Constructors

        #region Properties

        public override string Query { get { return mQuery; } }
        public override string Path { get { return mPath; } }
        public override string UserInfo { get { return mUserInfo; } }
        public override string Authority { get { return mAuthority; } }
        public override int Port { get { return mPort; } }
        /// <summary>
        /// mProtocol is only set by SetProtocol after the key check, so this lookup finds its key.
        /// </summary>
        public override int DefaultPort { get { return sDefaultPorts[mProtocol]; } }
        public override string Protocol { get { return mProtocol; } }
        public override string Host { get { return mHost; } }
        public override string Ref { get { return mRef; } }

        /// <summary>
        /// The path with the query, if there is one.
        /// </summary>
        public override string File
        {
            get { return mQuery == null ? mPath : mPath + "?" + mQuery; }
        }

        #endregion Properties

        /// <summary>
        /// The URL text put back together from its parts.
        /// </summary>
        public override string ToString()
        {
            string text = mProtocol + ":";
            if (mAuthority != null)
            {
                text += "//" + mAuthority;
            }
            text += File;
            if (mRef != null)
            {
                text += "#" + mRef;
            }
            return text;
        }

        #region Parsing

        private string SplitRef(string text)
        {
            // Only the first '#' splits; any later '#' stays in the ref.
            int hash = text.IndexOf('#');
            if (hash < 0)
            {
                return text;
            }
            mRef = text.Substring(hash + 1);
            return text.Substring(0, hash);
        }

        private void SetProtocol(string protocol)
        {
            string lower = protocol.ToLowerInvariant();
            if (!sDefaultPorts.ContainsKey(lower))
            {
                throw new SpcfMalformedURLException("unknown protocol: " + protocol);
            }
            mProtocol = lower;
        }

        private void SetAuthority(string authority)
        {
            mAuthority = authority;
            string hostPort = authority;
            // LastIndexOf leaves an '@' inside the user info: "a@b@h" gives user info "a@b" and
            // host "h".
            int at = authority.LastIndexOf('@');
            if (at >= 0)
            {
                mUserInfo = authority.Substring(0, at);
                hostPort = authority.Substring(at + 1);
            }
            // An IPv6 address in brackets holds colons of its own.
            int portColon = hostPort.LastIndexOf(':');
            // A colon is the port separator only when no ']' follows it: "[::1]:8080" gives host
            // "[::1]" and port 8080, while "[::1]" stays whole as the host.
            if (portColon >= 0 && hostPort.IndexOf(']', portColon) < 0)
            {
                string portText = hostPort.Substring(portColon + 1);
                hostPort = hostPort.Substring(0, portColon);
                // "h:" drops the colon but leaves the port at -1.
                if (portText.Length > 0)
                {
                    int port;
                    // NumberStyles.None allows decimal digits only, with no sign or spaces. A
                    // value too large for int fails too.
                    if (!int.TryParse(portText, NumberStyles.None, CultureInfo.InvariantCulture, out port))
                    {
                        throw new SpcfMalformedURLException("Invalid port number: " + portText);
                    }
                    mPort = port;
                }
            }
            mHost = hostPort;
        }

        private void SetFile(string file)
        {
            // An empty query after "?" is kept as "" rather than null, so File and ToString write
            // the '?' back.
            int question = file.IndexOf('?');
            if (question >= 0)
            {
                mQuery = file.Substring(question + 1);
                file = file.Substring(0, question);
            }
            mPath = file;
        }

        private static bool IsProtocolName(string name)
        {
            // Callers only pass non-empty names. Char.IsLetter and IsLetterOrDigit accept
            // non-ASCII letters and digits as well.
            if (!Char.IsLetter(name[0]))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!Char.IsLetterOrDigit(c) && c != '+' && c != '-' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }

        #endregion Parsing
    }
}
